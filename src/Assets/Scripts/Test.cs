/*
 * Holds a click counter saved under the count preference, along with scene switches and links that
 * open a mail draft and a community page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;
public class Test : MonoBehaviour
{
    static int count;
    // Start is called before the first frame update
    void Start()
    {
        count = PlayerPrefs.GetInt("count");
    }

   /// <summary>
   /// The static field is shared by every instance and is reloaded from preferences in Start.
   /// </summary>
   public void Count()
    {
        count++;
        PlayerPrefs.SetInt("count", count);
    }
    public void HOmes()
    {
        SceneManager.LoadScene("1");
    }
    public void Hangar()
    {
        SceneManager.LoadScene("hangar");
    }
    public void SendEmail()
    {
        Application.OpenURL("mailto:support@mail.example?subject=Case Simulator WoWS&body=");
    }
    public void VK()
    {
        Application.OpenURL("http://community.example/group");
    }
}
