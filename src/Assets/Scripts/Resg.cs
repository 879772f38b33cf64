/*
 * Shows the saved balance with spaces between digit groups and loads the Stats scene when Hangar
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Resg : MonoBehaviour
{
    public Text balance;
    int bal;
    void Start()
    {
        bal = PlayerPrefs.GetInt("balance");
        balance.text = conversionFunction(bal);
    }
      string conversionFunction(int number) 
    {
        string toStr = number.ToString("#,###,##0");
        toStr = toStr.Replace(",", " ");
        return toStr;
    }
    public void Hangar()
    {
        SceneManager.LoadScene("Stats");
    }
}
