/*
 * Shows the coin balance kept in the balance preference and sells three offers at fixed prices.
 * Each purchase deducts its price, adds it to the Spent_count total and loads that offer's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Statistics : MonoBehaviour
{
    int costtank=26;
    int costgold=36;
    int costpremium=24;
    int Spent_count;
    int startbalance;
    int balance;
    public Text balanceText;
    public Text TanksEnough,GoldsEnough,PremiumEnough;
    public GameObject Panel_buy_tanks,Panel_buy_golds,Panel_buy_premium;
    public GameObject Stats_Canvas,Case_Canvas;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so the first run seeds both balance and startbalance
        // with 200 coins; later runs keep the stored balance.
        startbalance = PlayerPrefs.GetInt("startbalance");
        if (startbalance == 0)
        {
            balance = 200;
            PlayerPrefs.SetInt("balance", balance);
            PlayerPrefs.SetInt("startbalance", balance);
        }
        Panel_buy_tanks.SetActive(false);
        Panel_buy_golds.SetActive(false);
        Panel_buy_premium.SetActive(false);
        balance = PlayerPrefs.GetInt("balance");
        balanceText.text =conversionFunction(balance);
        Stats_Canvas.SetActive(false);
        Spent_count = PlayerPrefs.GetInt("Spent_count");
    }
    /// <summary>
    /// Same formatting as the balance label elsewhere: 1234567 appears as 1 234 567.
    /// </summary>
    string conversionFunction(int number)
    {
        string temp = number.ToString("#,###,##0");
        temp = temp.Replace(",", " ");
        return temp;
    }
    public void Hangar()
    {
        SceneManager.LoadScene("hangar");
    }
    // Update is called once per frame
    void Update()
    {
        // Re-read every frame so that balance changes made by other scripts, and the value the
        // purchase methods check, stay current.
        balance = PlayerPrefs.GetInt("balance");
        balanceText.text = conversionFunction(balance);
    }
    public void Sts_Canvas()
    {
        Stats_Canvas.SetActive(true);
        Case_Canvas.SetActive(false);
    }
    public void Cancel()
    {
        Panel_buy_golds.SetActive(false);
        Panel_buy_premium.SetActive(false);
        Panel_buy_tanks.SetActive(false);
    }
    public void Tanks()
    {
        Panel_buy_tanks.SetActive(true);
    }
    public void Golds()
    {
        Panel_buy_golds.SetActive(true);
    }
    public void Premium()
    {
        Panel_buy_premium.SetActive(true);
    }
    public void Buy_Tanks()
    {
        // Example: a balance of 30 covers this offer's 26, leaving 4 and adding 26 to Spent_count;
        // with 20, only the message is shown.
        if (balance<costtank)
        {
            TanksEnough.text = "Not enough coins";
        }
        else
        {
            balance = balance - costtank;
            PlayerPrefs.SetInt("balance", balance);
            Spent_count = Spent_count + costtank;
            PlayerPrefs.SetInt("Spent_count", Spent_count);
            SceneManager.LoadScene("Tanks");
        }
    }
    public void Buy_Golds()
    {
        // The check uses the balance re-read from preferences on the last frame.
        if (balance < costgold)
        {
            GoldsEnough.text = "Not enough coins";
        }
        else
        {
            balance = balance - costgold;
            PlayerPrefs.SetInt("balance", balance);
            Spent_count = Spent_count + costgold;
            PlayerPrefs.SetInt("Spent_count", Spent_count);
            SceneManager.LoadScene("gold");
        }
    }
    public void Buy_Premium()
    {
        if (balance < costpremium)
        {
            PremiumEnough.text = "Not enough coins";
        }
        else
        {
            balance = balance - costpremium;
            PlayerPrefs.SetInt("balance", balance);
            Spent_count = Spent_count + costpremium;
            PlayerPrefs.SetInt("Spent_count", Spent_count);
            SceneManager.LoadScene("wows");
        }
    }
}
