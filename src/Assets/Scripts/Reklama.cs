/*
 * Shows the saved balance and the rekl counter as "n / 4". Both values are read once in Start, and
 * Update rewrites the two labels every frame from those cached values.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Reklama : MonoBehaviour
{
    int reklama;
    int balance;
    public Text balancer;
public Text Counter;
	// Use this for initialization
	void Start ()
	{

    balance = PlayerPrefs.GetInt("balance");
    reklama = PlayerPrefs.GetInt("rekl");
    Counter.text = (reklama + " / 4");
	}

  public void Ads()
  {
    
  }
      string conversionFunction(int number) 
    {
        string toStr = number.ToString("#,###,##0");
        toStr = toStr.Replace(",", " ");
        return toStr;
    }
	// Update is called once per frame
	void Update ()
	{
    balancer.text = conversionFunction(balance);
      Counter.text = (reklama + " / 4");
	}
}
