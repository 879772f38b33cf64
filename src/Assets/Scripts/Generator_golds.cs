/*
 * Spawns 70 random prefabs from array in a row under this object and slides the row left at a
 * decaying speed until it stops. Generation starts the spin and the Exit coroutine, and Update
 * moves the row while speed is positive. Exit shows the exit UI after 11.2 seconds and uses
 * counter_open to decide when to show an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Generator_golds : MonoBehaviour
{
    int rekl;
    int prizeCount = 70;
    float xx = 70;
    /// <summary>
    /// yy is never assigned, so every prize spawns at y = 0; stepX is the x gap between
    /// neighbouring prizes.
    /// </summary>
    float stepX = 5.2f, speed, yy;
    public GameObject[] array = new GameObject[39];
    public GameObject ukazat;
	public GameObject Group_canvas;
	public GameObject Canvas_prem;
    public GameObject Canvas_exit;
    public GameObject Exit_btn;
    int counter_open;
    int open_case; 
    public Text balance;
    int bal;
    huo ad;

    int generator;
	void Start()
	{
        ad = GameObject.Find("Main Camera").GetComponent<huo>();
        ad.ReqInter();
        counter_open = PlayerPrefs.GetInt("counter_open");
        ukazat.SetActive(false);
		Canvas_prem.SetActive(false);
        Canvas_exit.SetActive(false);
        Exit_btn.SetActive(false);
        bal = PlayerPrefs.GetInt("balance");
        balance.text = conversionFunction(bal);
        open_case = PlayerPrefs.GetInt("open_case");
        rekl = PlayerPrefs.GetInt("rekl");
	}
      string conversionFunction(int number) 
    {
        // Example: 1234567 formats as "1,234,567" and then becomes "1 234 567"; 0 prints as "0"
        // because of the trailing 0 placeholder.
        string toStr = number.ToString("#,###,##0");
        toStr = toStr.Replace(",", " ");
        return toStr;
    }
    IEnumerator Exit()
    {
        yield return new WaitForSeconds(11.2f);
        Canvas_exit.SetActive(true);
        Exit_btn.SetActive(true);
        // counter_open persists across spins and scenes. Starting from 0, it goes to 1, 2 and 3;
        // on the fourth spin the ad plays and the counter returns to 0.
        if (counter_open == 3)
        {
                ad.showInterstital();
                Debug.Log("ADMOB");
                counter_open = 0;
                PlayerPrefs.SetInt("counter_open", counter_open);
                Debug.Log("counter_open " + counter_open);
        }
            else
            {
                counter_open += 1;
                PlayerPrefs.SetInt("counter_open",counter_open);
                Debug.Log("counter_open " + counter_open);
            }
        


        
    }
    public void Home()
	{
		SceneManager.LoadScene("1");
	}
    public void Generation()
    {
        open_case += 1;
        PlayerPrefs.SetInt("open_case", open_case);
		ukazat.SetActive(true);
		Canvas_prem.SetActive(true);
		Group_canvas.SetActive(false);
        StartCoroutine(Exit());
        rekl = rekl + 1;
        PlayerPrefs.SetInt("rekl", rekl);
        Debug.Log(rekl);
        // Speed falls by 5 per second, so the row travels about speed²/10: 250 units at 50.0 and
        // 254 at 50.4. That spread is smaller than one 5.2 step.
        speed = Random.Range(50.0f, 50.4f);
        for (int i = 0; i < prizeCount; i++)
        {

            // Integer Random.Range excludes its maximum, so indices run 0..38 and every slot must
            // hold a prefab.
            GameObject g = Instantiate(array[Random.Range(0, 39)], new Vector3(xx, yy, 0), Quaternion.identity);
            g.transform.parent = transform;
            xx += stepX;
        }
        Debug.Log(speed);
    }
    void Update()
    {
        if (speed > 0)
        {
            speed -= Time.deltaTime * 5;
            transform.position = new Vector2(transform.position.x - speed * Time.deltaTime, transform.position.y);
        }
        else
        {

        }
    }
}
