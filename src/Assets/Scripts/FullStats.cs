/*
 * Shows a statistics screen built from values that other code saves in PlayerPrefs: balance,
 * opened cases, money spent, ads watched, a four-star ad progress row, a rare-tank rank icon, and
 * medal progress bars. Start fills every widget once when the scene loads, and Update repeats the
 * same reads and writes each frame, so the screen follows any PlayerPrefs change without being
 * told about it. Each medal pairs an int count key, shown as "count / target" text, with a
 * separate float key used as the bar fill. The medal image turns fully opaque only once the count
 * reaches its target. Button handlers switch panels, load the Hangar scene, open a store page, and
 * trade four collected stars for an ad view and 100 balance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class FullStats : MonoBehaviour {
    /// <summary>
    /// Rank icons for the rare-tank medal, chosen by the "RareTank" count: IVstepTank for 0 to 340,
    /// IIIstepTank for 341 to 749, IIstepTank for 750 to 999, and IstepTank from 1000 up.
    /// </summary>
    public Sprite IVstepTank, IIIstepTank, IIstepTank, IstepTank;
    /// <summary>
    /// Medal images whose CanvasRenderer alpha marks progress: AlphaImg while the matching count is
    /// under its target, and 1 once the target is reached.
    /// </summary>
    public Image medalUssr, medalGerm, medalUSA, medalFR, medalBrit, medalJap, medalChn, medalExp, medalGold, medalPrem;
    public GameObject Stats_Canvas, Case_Canvas, LanguagePanel, MEDALTANK, Game;
    public Text balance, countedCases, SpentCount, viewed;
    /// <summary>
    /// Cached PlayerPrefs ints. Update reloads each of them every frame, so Reklama works on the
    /// values read in the latest frame.
    /// </summary>
    int bal, countCS, Spent, view, balancer, checkAlpha;
    /// <summary>
    /// Alpha for an unearned medal. Start and Update assign 0.3 again when the "check" key is 0,
    /// which is the value it already starts with, so dimmed medals show at 0.3 in every case.
    /// </summary>
    private float AlphaImg = 0.30f;
 
    /// <summary>
    /// Fill bars driven through fillAmount. Unity clamps fillAmount to 0..1, so a stored bar value
    /// outside that range shows as an empty or a full bar.
    /// </summary>
    public Image Prembar, GoldBar, TankBar, USSRBar, GermBar, USABar, FRBar, ChinaBar, JapBar, BritBar, ExpBar;
    /// <summary>
    /// Bar fractions read from their own float keys rather than computed from the counts. A bar and
    /// its "count / target" text only agree if the code that saves them keeps them in step.
    /// </summary>
    float premium, tank, gold, USF, GERF, USAF, FRF, CHF, JPF, BRF, EXPF;

    public Color32 color = new Color(0.5f, 1.0f, 0.5f, 1.0f);

    /// <summary>
    /// Per-nation medal counts, plus exp, which is the sum of the seven nation counts.
    /// </summary>
    int usssr, amer, chin, german, france, br, jp, exp;
    int gm, premmed, rt;
    public Text Ussr, Germ, FR, China, USA, Japan, Brit, Expert, GoldenMedal, PremiumMedal, RareTank;
    public Image Star1, Star2, Star3, Star4;
    /// <summary>
    /// Number of ad stars earned, from the "rekl" key. Values 1, 2 and 3 light that many stars; 4
    /// or more lights all four and lets Reklama pay out; 0 dims all four.
    /// </summary>
    int reklama;
    public Text Counter;

    /// <summary>
    /// Runs once when the scene loads, hides the Game and language panels, and fills every widget.
    /// Update then redoes the same fill on every frame.
    /// </summary>
    void Start() {

        Game.SetActive(false);
        balancer = PlayerPrefs.GetInt("balance");
        reklama = PlayerPrefs.GetInt("rekl");
        checkAlpha = PlayerPrefs.GetInt("check");

        // The balance text is written here and written again near the end of Start from a second
        // read of the same key, with the same result.
        balance.text = conversionFunction(balancer);

        // Keys that were never saved read as 0, so on the first load the flag is saved as 1 and
        // this branch is skipped from then on. AlphaImg is 0.3 either way.
        if (checkAlpha == 0) {
            AlphaImg = 0.3f;
            PlayerPrefs.SetInt("check", 1);
        }

        // A lit star has alpha 1 and an unlit one 0.2. Start has no branch for 0, so with 0 the
        // stars keep their scene alpha until Update dims them on the first frame. A negative value
        // matches no branch in either method.
        if (reklama == 1) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
        }
        if (reklama == 2) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
        }
        if (reklama == 3) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
        }
        if (reklama >= 4) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
        }

        // Rare-tank medal: the count runs against 1000 and also picks the rank sprite. For
        // example, rt = 500 gives IIIstepTank, the text "500 / 1 000", and the bar taken from
        // "Rarebar".
        rt = PlayerPrefs.GetInt("RareTank");
        tank = PlayerPrefs.GetFloat("Rarebar");
        if (rt == 0) {
            RareTank.text = "0 / " + conversionFunction(1000);
            TankBar.fillAmount = 0;
            MEDALTANK.GetComponent<Image>().sprite = IVstepTank;
        }
        else {
            // A negative count matches none of these tiers, so it leaves the sprite unchanged and
            // falls through to the else branch below, which prints the negative number.
            if (rt > 0 && rt <= 340) MEDALTANK.GetComponent<Image>().sprite = IVstepTank;
            if (rt >= 341 && rt < 750) MEDALTANK.GetComponent<Image>().sprite = IIIstepTank;
            if (rt >= 750 && rt < 1000) MEDALTANK.GetComponent<Image>().sprite = IIstepTank;
            // At 1000 or more, the text and the bar are capped at full whatever the stored
            // "Rarebar" value is.
            if (rt >= 1000) {
                RareTank.text = conversionFunction(1000) + " / " + conversionFunction(1000);
                TankBar.fillAmount = 1.0f;
                MEDALTANK.GetComponent<Image>().sprite = IstepTank;
            }
            else {
                RareTank.text = conversionFunction(rt) + " / " + conversionFunction(1000);
                TankBar.fillAmount = tank;
            }
        }

        //GOLD
        gm = PlayerPrefs.GetInt("GoldMedal");
        // The gold target is one million, written as the literal "1KK" rather than formatted
        // through conversionFunction. For example, gm = 250000 shows "250 000 / 1KK".
        gold = PlayerPrefs.GetFloat("goldbar");
        if (gm == 0) {
            GoldenMedal.text = "0 / " + "1KK";
            GoldBar.fillAmount = 0;
            medalGold.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (gm >= 1000000) {
            GoldenMedal.text = "1KK / 1KK";
            GoldBar.fillAmount = 1.0f;
            medalGold.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            GoldenMedal.text = conversionFunction(gm) + " / 1KK";
            GoldBar.fillAmount = gold;
            medalGold.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        //PREM
        premmed = PlayerPrefs.GetInt("PremMedal");
        // The premium target is 10000, which conversionFunction renders as "10 000" on both sides
        // of the slash.
        premium = PlayerPrefs.GetFloat("premiumbar");
        if (premmed == 0) {
            PremiumMedal.text = "0 / " + conversionFunction(10000);
            Prembar.fillAmount = 0;
            medalPrem.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (premmed >= 10000) {
            PremiumMedal.text = conversionFunction(10000) + " / " + conversionFunction(10000);
            Prembar.fillAmount = 1.0f;
            medalPrem.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            PremiumMedal.text = conversionFunction(premmed) + " / " + conversionFunction(10000);
            Prembar.fillAmount = premium;
            medalPrem.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }



        // Each nation medal follows the same three-way pattern. At 0 the bar is empty and the
        // medal dimmed. At or above the target the bar is full, the medal opaque and the text
        // capped at the target. In between, the raw count is shown without grouping next to the
        // stored bar fraction.
        usssr = PlayerPrefs.GetInt("UssrCount");
        USF = PlayerPrefs.GetFloat("USFBar");
        
        // USSR target 16. The other targets are Germany 15, USA 9, China 5, France 4, Britain 9
        // and Japan 3.
        if (usssr == 0) {
            Ussr.text = "0 / 16";
            USSRBar.fillAmount = 0.0f;
            medalUssr.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (usssr >= 16) {
            Ussr.text = "16 / 16";
            USSRBar.fillAmount = 1.0f;
            medalUssr.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Ussr.text = usssr + " / 16";
            USSRBar.fillAmount = USF;
            medalUssr.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        german = PlayerPrefs.GetInt("GermCount");
        GERF = PlayerPrefs.GetFloat("GERFBar");
       
        if (german == 0) {
            Germ.text = "0 / 15";
            GermBar.fillAmount = 0.0f;
            medalGerm.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (german >= 15) {
            Germ.text = "15 / 15";
            GermBar.fillAmount = 1.0f;
            medalGerm.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Germ.text = german + " / 15";
            GermBar.fillAmount = GERF;
            medalGerm.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        amer = PlayerPrefs.GetInt("USACount");
        USAF = PlayerPrefs.GetFloat("USAFBar");
        
        if (amer == 0) {
            USA.text = "0 / 9";
            USABar.fillAmount = 0.0f;
            medalUSA.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (amer >= 9) {
            USA.text = "9 / 9";
            USABar.fillAmount = 1.0f;
            medalUSA.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            USA.text = amer + " / 9";
            USABar.fillAmount = USAF;
            medalUSA.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        chin = PlayerPrefs.GetInt("ChinaCount");
        CHF = PlayerPrefs.GetFloat("CHFBar");
       
        if (chin == 0) {
            China.text = "0 / 5";
            ChinaBar.fillAmount = 0.0f;
            medalChn.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (chin >= 5) {
            China.text = "5 / 5";
            ChinaBar.fillAmount = 1.0f;
            medalChn.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            China.text = chin + " / 5";
            ChinaBar.fillAmount = CHF;
            medalChn.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        france = PlayerPrefs.GetInt("FRCount");
        FRF = PlayerPrefs.GetFloat("FRFBar");
        
        if (france == 0) {
            FR.text = "0 / 4";
            FRBar.fillAmount = 0.0f;
            medalFR.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (france >= 4) {
            FR.text = "4 / 4";
            FRBar.fillAmount = 1.0f;
            medalFR.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            FR.text = france + " / 4";
            FRBar.fillAmount = FRF;
            medalFR.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        br = PlayerPrefs.GetInt("BritCount");
        BRF = PlayerPrefs.GetFloat("BRFBar");
        if (br == 0) {
            Brit.text = "0 / 9";
            BritBar.fillAmount = 0.0f;
            medalBrit.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (br >= 9) {
            Brit.text = "9 / 9";
            BritBar.fillAmount = 1.0f;
            medalBrit.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Brit.text = br + " / 9";
            BritBar.fillAmount = BRF;
            medalBrit.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        jp = PlayerPrefs.GetInt("JapanCount");
        JPF = PlayerPrefs.GetFloat("JPFBar");
        
        if (jp == 0) {
            Japan.text = "0 / 3";
            JapBar.fillAmount = 0.0f;
            medalJap.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (jp >= 3) {
            Japan.text = "3 / 3";
            JapBar.fillAmount = 1.0f;
            medalJap.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Japan.text = jp + " / 3";
            JapBar.fillAmount = JPF;
            medalJap.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        //EXPERT
        exp = jp + usssr + amer + france + chin + german + br;
        // The expert target 61 equals 16+15+9+5+4+9+3, the sum of the nation targets. Counts above
        // a nation's own target still add to exp, so a USSR count of 20 with all others at 0 shows
        // "20 / 61".
        EXPF = PlayerPrefs.GetFloat("EXPFBar");
        if (exp == 0) {
            Expert.text = "0 / 61" ;
            ExpBar.fillAmount = 0.0f;
            medalExp.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (exp >= 61) {
            Expert.text = "61 / 61";
            ExpBar.fillAmount = 1.0f;
            medalExp.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Expert.text = exp + " / 61";
            ExpBar.fillAmount = EXPF;
            medalExp.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }


        // The language panel starts hidden here; Language() shows it, and Update never changes it.
        LanguagePanel.SetActive(false);
        bal = PlayerPrefs.GetInt("balance");
        balance.text = conversionFunction(bal);

        //COUNTERSCASE
        countCS = PlayerPrefs.GetInt("open_case");
        // The 0 branch prints the same "0" that conversionFunction would return, because the
        // format's last placeholder is a 0 digit.
        if (countCS == 0) {
            countedCases.text = "0";
        }
        else {countedCases.text = conversionFunction(countCS);}
        //--------------

        //SPENTMONStats
        Spent = PlayerPrefs.GetInt("Spent_count");
        if (Spent == 0) {
            SpentCount.text = "0";
        }
        else {SpentCount.text = conversionFunction(Spent);}
        //--------------

        //VIEW
        view = PlayerPrefs.GetInt("viewReklama");
        // "viewReklama" is the number of ads redeemed through Reklama, which increments and saves
        // it.
        if (view == 0) {
            viewed.text = "0";
        }
        else {
            viewed.text = conversionFunction(view);
        }
    }

    /// <summary>
    /// Formats with thousands grouping by the current culture, then turns commas into spaces. For
    /// example, 1234567 becomes "1,234,567" and then "1 234 567", 0 becomes "0", and -5000 becomes
    /// "-5 000". Under a culture whose group separator is not a comma, Replace changes nothing and
    /// that culture's separator stays.
    /// </summary>
    string conversionFunction(int number) {
        string converted_number = number.ToString("#,###,##0");
        converted_number = converted_number.Replace(",", " ");
        return converted_number;
    }

    /// <summary>
    /// Loads the scene by name, so a scene called "Hangar" must be included in the build settings.
    /// </summary>
    public void Hangar() {
        SceneManager.LoadScene("Hangar");
    }

    /// <summary>
    /// Shows the case canvas and hides this stats canvas; both are inspector references.
    /// </summary>
    public void Sts_Canvas() {
        Case_Canvas.SetActive(true);
        Stats_Canvas.SetActive(false);
    }

    //ПОКАЗАТЕЛЬ РЕКЛАМЫ
    public void Reklama() {
        // Reads "rekl" again rather than using the field, so the check uses the stored value at
        // the moment of the click. With fewer than four stars, or no rewarded ad ready, nothing
        // happens.
        reklama = PlayerPrefs.GetInt("rekl");
        if (reklama >= 4 && Advertisement.IsReady("rewardedVideo")) {
            Debug.Log("pokaz");
            if (Advertisement.IsReady("rewardedVideo")) {
                Advertisement.Show("rewardedVideo");
                Debug.Log("showRerk");
            }
            // The reward is added in this same handler right after Show is called, without waiting
            // on any ad callback. balancer holds the value Update read on the latest frame, so
            // 2500 becomes 2600, which is saved here and shown by Update on the next frame.
            balancer += 100;
            PlayerPrefs.SetInt("balance", balancer);
            // Resetting "rekl" to 0 empties the star row. The alphas set below take effect at
            // once, and Update's 0 branch keeps the stars dimmed afterwards.
            reklama = 0;
            PlayerPrefs.SetInt("rekl", reklama);


            Star1.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);


            // view is reloaded from "viewReklama" each frame, so this adds one to the stored
            // count, and Update shows the new total.
            view++;
            PlayerPrefs.SetInt("viewReklama", view);
        }
    }
    public void Gmail() {
    }
    public void VK() {
    }
    /// <summary>
    /// Opens a fixed store page through Application.OpenURL, which hands the address to the
    /// platform's browser or store app.
    /// </summary>
    public void GameWoWs() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Bellerel.CSWOWS");
    }
    /// <summary>
    /// Hides the Game panel, which Start also hides on load.
    /// </summary>
    public void CloseGame() {
        Game.SetActive(false);
    }
    /// <summary>
    /// Shows the language panel that Start hides on load.
    /// </summary>
    public void Language() {
        LanguagePanel.SetActive(true);
    }
    /// <summary>
    /// Shows the Game panel; CloseGame hides it again.
    /// </summary>
    public void Games() {
        Game.SetActive(true);
    }







/// <summary>
/// Repeats Start's refresh on every frame, so values saved by other scripts or by Reklama show
/// within one frame. It does not touch the Game or language panels, so only the buttons open and
/// close those.
/// </summary>
void Update()
{
        balancer = PlayerPrefs.GetInt("balance");
        reklama = PlayerPrefs.GetInt("rekl");
        checkAlpha = PlayerPrefs.GetInt("check");

        // The ad-view count is written here and again at the end of Update; both writes give the
        // same text.
        view = PlayerPrefs.GetInt("viewReklama");
        viewed.text = conversionFunction(view);

        balance.text = conversionFunction(balancer);

        // Only Update has this branch for 0, which dims all stars after Reklama resets the count
        // or when no stars have been earned.
        if (reklama == 0) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
        }

        // Nothing writes these keys between the first read and this one, so they return the same
        // values again.
        balancer = PlayerPrefs.GetInt("balance");
        reklama = PlayerPrefs.GetInt("rekl");
        checkAlpha = PlayerPrefs.GetInt("check");

        balance.text = conversionFunction(balancer);

        // After the first run "check" is already 1, so on later frames this branch is skipped.
        if (checkAlpha == 0) {
            AlphaImg = 0.3f;
            PlayerPrefs.SetInt("check", 1);
        }

        if (reklama == 1) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(0.0f+0.2f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
        }
        if (reklama == 2) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
        }
        if (reklama == 3) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(0.0f + 0.2f);
        }
        if (reklama >= 4) {
            Star1.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star2.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star3.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
            Star4.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
        }

        // Because this runs every frame, the rank sprite swaps as soon as the saved count crosses
        // 341, 750 or 1000.
        rt = PlayerPrefs.GetInt("RareTank");
        tank = PlayerPrefs.GetFloat("Rarebar");
        if (rt == 0) {
            RareTank.text = "0 / " + conversionFunction(1000);
            TankBar.fillAmount = 0;
            MEDALTANK.GetComponent<Image>().sprite = IVstepTank;
        }
        else {
            if (rt > 0 && rt <= 340) MEDALTANK.GetComponent<Image>().sprite = IVstepTank;
            if (rt >= 341 && rt < 750) MEDALTANK.GetComponent<Image>().sprite = IIIstepTank;
            if (rt >= 750 && rt < 1000) MEDALTANK.GetComponent<Image>().sprite = IIstepTank;
            if (rt >= 1000) {
                RareTank.text = conversionFunction(1000) + " / " + conversionFunction(1000);
                TankBar.fillAmount = 1.0f;
                MEDALTANK.GetComponent<Image>().sprite = IstepTank;
            }
            else {
                RareTank.text = conversionFunction(rt) + " / " + conversionFunction(1000);
                TankBar.fillAmount = tank;
            }
        }

        //GOLD
        gm = PlayerPrefs.GetInt("GoldMedal");
        // Gold bar refreshed each frame with the same one-million cap and "1KK" text as in Start.
        gold = PlayerPrefs.GetFloat("goldbar");
        if (gm == 0) {
            GoldenMedal.text = "0 / " + "1KK";
            GoldBar.fillAmount = 0;
            medalGold.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (gm >= 1000000) {
            GoldenMedal.text = "1KK / 1KK";
            GoldBar.fillAmount = 1.0f;
            medalGold.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            GoldenMedal.text = conversionFunction(gm) + " / 1KK";
            GoldBar.fillAmount = gold;
            medalGold.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        //PREM
        premmed = PlayerPrefs.GetInt("PremMedal");
        // Premium bar refreshed each frame against the 10000 target.
        premium = PlayerPrefs.GetFloat("premiumbar");
        if (premmed == 0) {
            PremiumMedal.text = "0 / " + conversionFunction(10000);
            Prembar.fillAmount = 0;
            medalPrem.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (premmed >= 10000) {
            PremiumMedal.text = conversionFunction(10000) + " / " + conversionFunction(10000);
            Prembar.fillAmount = 1.0f;
            medalPrem.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            PremiumMedal.text = conversionFunction(premmed) + " / " + conversionFunction(10000);
            Prembar.fillAmount = premium;
            medalPrem.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }



        // Nation medals refreshed each frame with the same targets as in Start: 16, 15, 9, 5, 4, 9
        // and 3.
        usssr = PlayerPrefs.GetInt("UssrCount");
        USF = PlayerPrefs.GetFloat("USFBar");

        if (usssr == 0) {
            Ussr.text = "0 / 16";
            USSRBar.fillAmount = 0.0f;
            medalUssr.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (usssr >= 16) {
            Ussr.text = "16 / 16";
            USSRBar.fillAmount = 1.0f;
            medalUssr.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Ussr.text = usssr + " / 16";
            USSRBar.fillAmount = USF;
            medalUssr.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        german = PlayerPrefs.GetInt("GermCount");
        GERF = PlayerPrefs.GetFloat("GERFBar");

        if (german == 0) {
            Germ.text = "0 / 15";
            GermBar.fillAmount = 0.0f;
            medalGerm.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (german >= 15) {
            Germ.text = "15 / 15";
            GermBar.fillAmount = 1.0f;
            medalGerm.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Germ.text = german + " / 15";
            GermBar.fillAmount = GERF;
            medalGerm.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        amer = PlayerPrefs.GetInt("USACount");
        USAF = PlayerPrefs.GetFloat("USAFBar");

        if (amer == 0) {
            USA.text = "0 / 9";
            USABar.fillAmount = 0.0f;
            medalUSA.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (amer >= 9) {
            USA.text = "9 / 9";
            USABar.fillAmount = 1.0f;
            medalUSA.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            USA.text = amer + " / 9";
            USABar.fillAmount = USAF;
            medalUSA.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        chin = PlayerPrefs.GetInt("ChinaCount");
        CHF = PlayerPrefs.GetFloat("CHFBar");

        if (chin == 0) {
            China.text = "0 / 5";
            ChinaBar.fillAmount = 0.0f;
            medalChn.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (chin >= 5) {
            China.text = "5 / 5";
            ChinaBar.fillAmount = 1.0f;
            medalChn.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            China.text = chin + " / 5";
            ChinaBar.fillAmount = CHF;
            medalChn.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        france = PlayerPrefs.GetInt("FRCount");
        FRF = PlayerPrefs.GetFloat("FRFBar");

        if (france == 0) {
            FR.text = "0 / 4";
            FRBar.fillAmount = 0.0f;
            medalFR.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (france >= 4) {
            FR.text = "4 / 4";
            FRBar.fillAmount = 1.0f;
            medalFR.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            FR.text = france + " / 4";
            FRBar.fillAmount = FRF;
            medalFR.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        br = PlayerPrefs.GetInt("BritCount");
        BRF = PlayerPrefs.GetFloat("BRFBar");
        if (br == 0) {
            Brit.text = "0 / 9";
            BritBar.fillAmount = 0.0f;
            medalBrit.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (br >= 9) {
            Brit.text = "9 / 9";
            BritBar.fillAmount = 1.0f;
            medalBrit.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Brit.text = br + " / 9";
            BritBar.fillAmount = BRF;
            medalBrit.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        jp = PlayerPrefs.GetInt("JapanCount");
        JPF = PlayerPrefs.GetFloat("JPFBar");

        if (jp == 0) {
            Japan.text = "0 / 3";
            JapBar.fillAmount = 0.0f;
            medalJap.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (jp >= 3) {
            Japan.text = "3 / 3";
            JapBar.fillAmount = 1.0f;
            medalJap.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Japan.text = jp + " / 3";
            JapBar.fillAmount = JPF;
            medalJap.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }

        //EXPERT
        exp = jp + usssr + amer + france + chin + german + br;
        // The expert count is recomputed each frame from the seven nation counts just read, while
        // its bar still comes from the separate "EXPFBar" key.
        EXPF = PlayerPrefs.GetFloat("EXPFBar");
        if (exp == 0) {
            Expert.text = "0 / 61";
            ExpBar.fillAmount = 0.0f;
            medalExp.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }
        else if (exp >= 61) {
            Expert.text = "61 / 61";
            ExpBar.fillAmount = 1.0f;
            medalExp.GetComponent<CanvasRenderer>().SetAlpha(1);
        }
        else {
            Expert.text = exp + " / 61";
            ExpBar.fillAmount = EXPF;
            medalExp.GetComponent<CanvasRenderer>().SetAlpha(AlphaImg);
        }


        // The balance is shown a third time this frame, again from the same key.
        bal = PlayerPrefs.GetInt("balance");
        balance.text = conversionFunction(bal);

        //COUNTERSCASE
        countCS = PlayerPrefs.GetInt("open_case");
        // Opened-case and spent counters take their 0 branches when a key was never saved, since
        // missing int keys read as 0.
        if (countCS == 0) {
            countedCases.text = "0";
        }
        else { countedCases.text = conversionFunction(countCS); }
        //--------------

        //SPENTMONStats
        Spent = PlayerPrefs.GetInt("Spent_count");
        if (Spent == 0) {
            SpentCount.text = "0";
        }
        else { SpentCount.text = conversionFunction(Spent); }
        //--------------

        //VIEW
        view = PlayerPrefs.GetInt("viewReklama");
        // The same ad-view text as written at the start of Update, rewritten from a fresh read.
        if (view == 0) {
            viewed.text = "0";
        }
        else {
            viewed.text = conversionFunction(view);
        }
    }
}
