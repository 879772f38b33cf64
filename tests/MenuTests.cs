using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Unlit stars and medals are drawn at low alpha, lit ones at 1.
    /// </summary>
    static float Alpha(string path) => Find(path).GetComponent<CanvasRenderer>().GetAlpha();

    [Fact]
    public void Shop_opens_panels_and_buys_each_case()
    {
        Assert.Equal("200", Text("balanceText"));
        Assert.Equal(200, PlayerPrefs.GetInt("startbalance"));
        Do("click Statistics Tanks");
        Assert.NotNull(Find("Panel_buy_tanks"));
        Do("click Statistics Cancel");
        Assert.Null(Find("Panel_buy_tanks"));

        Do("click Statistics Buy_Tanks");
        Assert.NotNull(Script<Generator_tanks>());
        Do("scene 1", "click Statistics Buy_Golds");
        Assert.NotNull(Script<Generator_golds>());
        Do("scene 1", "click Statistics Buy_Premium");
        Assert.NotNull(Script<Generator_wows>());
        // The three cases cost 26, 36 and 24, and going back to scene 1 between buys returns to
        // the menu.
        Assert.Equal(200 - 26 - 36 - 24, PlayerPrefs.GetInt("balance"));
        Assert.Equal(26 + 36 + 24, PlayerPrefs.GetInt("Spent_count"));

        PlayerPrefs.SetInt("balance", 12345);
        Do("scene 1", "click Statistics Sts_Canvas");
        Assert.Null(Find("Case_Canvas"));
        // Thousands are set apart with a space.
        Assert.Equal("12 345", Text("/Stats_Canvas/balance"));
        Do("click FullStats Sts_Canvas", "click Statistics Hangar");
        Assert.NotNull(Script<Inventory.PageScript>());
    }

    [Fact]
    public void Too_few_coins_take_nothing()
    {
        PlayerPrefs.SetInt("balance", 25);
        // The short wait lets the menu settle before the clicks.
        Do("wait 0.02", "click Statistics Tanks", "click Statistics Buy_Tanks");
        // The balance of 25 is one short of the 26 the tank case costs.
        Assert.Equal("Not enough coins", Text("TanksEnough"));
        Assert.Equal(25, PlayerPrefs.GetInt("balance"));
        Assert.Equal(0, PlayerPrefs.GetInt("Spent_count"));
        Assert.NotNull(Script<Statistics>());
    }

    [Fact]
    public void Stats_show_every_medal_and_counter()
    {
        PlayerPrefs.SetInt("UssrCount", 3);
        PlayerPrefs.SetFloat("USFBar", 0.1875f);
        PlayerPrefs.SetInt("GermCount", 15);
        PlayerPrefs.SetInt("GoldMedal", 1234);
        PlayerPrefs.SetInt("PremMedal", 10000);
        PlayerPrefs.SetInt("open_case", 5);
        PlayerPrefs.SetInt("Spent_count", 1300);
        PlayerPrefs.SetInt("viewReklama", 2);
        Do("click Statistics Sts_Canvas");
        Assert.Equal("3 / 16", Text("Ussr"));
        Assert.Equal(0.1875f, Find("USSRBar").GetComponent<Image>().fillAmount);
        // A nation not yet complete shows its medal at 0.3; a complete one shows it at 1.
        Assert.Equal(0.3f, Alpha("medalUssr"));
        Assert.Equal("15 / 15", Text("Germ"));
        Assert.Equal(1f, Alpha("medalGerm"));
        // The 3 and 15 tanks owned, out of 61 in all.
        Assert.Equal("18 / 61", Text("Expert"));
        // The gold target of one million reads 1KK.
        Assert.Equal("1 234 / 1KK", Text("GoldenMedal"));
        Assert.Equal("10 000 / 10 000", Text("PremiumMedal"));
        Assert.Equal("5", Text("countedCases"));
        Assert.Equal("1 300", Text("SpentCount"));
        Assert.Equal("2", Text("viewed"));

        Assert.Null(Find("LanguagePanel"));
        Assert.Null(Find("Game"));
        Do("click FullStats Language", "wait 1");
        Assert.NotNull(Find("LanguagePanel"));
        Do("click FullStats Games", "wait 1");
        Assert.NotNull(Find("Game"));
        Do("click FullStats CloseGame");
        Assert.Null(Find("Game"));
        Do("click FullStats GameWoWs");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.Bellerel.CSWOWS", Output);
        Do("click FullStats Hangar");
        Assert.NotNull(Script<Inventory.PageScript>());
    }

    [Fact]
    public void Rare_tank_medal_steps_up_with_the_count()
    {
        Do("click Statistics Sts_Canvas");
        // The medal steps up at 100, 400, 800 and 1000 rare tanks; it updates only after a short
        // wait.
        foreach ((int count, string step) in new[] { (100, "IVstepTank"), (400, "IIIstepTank"), (800, "IIstepTank"), (1000, "IstepTank") })
        {
            PlayerPrefs.SetInt("RareTank", count);
            Do("wait 0.02");
            Assert.Equal(step, Find("MEDALTANK").GetComponent<Image>().sprite.name);
        }
        // The count reads 1 000 out of a target of 1 000.
        Assert.Equal("1 000 / 1 000", Text("RareTank"));
    }

    [Fact]
    public void Four_stars_give_the_ad_reward()
    {
        // Four stars are needed for the reward.
        PlayerPrefs.SetInt("rekl", 4);
        Do("scene 1");
        Assert.Equal("4 / 4", Text("/Case_Canvas/Counter"));
        Do("click Statistics Sts_Canvas");
        Assert.Equal(1f, Alpha("Star4"));
        Do("click FullStats Reklama");
        Assert.Contains("Ad shown: rewardedVideo", Output);
        // The reward is 100 coins; the stars go back to 0 and the viewed count goes up by one.
        Assert.Equal(300, PlayerPrefs.GetInt("balance"));
        Assert.Equal(0, PlayerPrefs.GetInt("rekl"));
        Assert.Equal(1, PlayerPrefs.GetInt("viewReklama"));
        Assert.Equal(0.2f, Alpha("Star1"));
    }

    [Fact]
    public void A_spent_balance_shows_0()
    {
        PlayerPrefs.SetInt("balance", 0);
        Do("scene 1");
        Assert.Equal("0", Text("/Case_Canvas/balancer"));
        Assert.Equal("0", Text("balanceText"));
        Do("scene hangar");
        Assert.Equal("0", Text("/Resg/balance"));
    }

    [Fact]
    public void Fewer_than_four_stars_give_nothing()
    {
        PlayerPrefs.SetInt("rekl", 3);
        Do("click Statistics Sts_Canvas");
        Assert.Equal(1f, Alpha("Star3"));
        // The fourth star stays at 0.2, so the reward button does nothing.
        Assert.Equal(0.2f, Alpha("Star4"));
        Do("click FullStats Reklama");
        Assert.DoesNotContain("Ad shown", Output);
        Assert.Equal(200, PlayerPrefs.GetInt("balance"));
        Assert.Equal(3, PlayerPrefs.GetInt("rekl"));
    }

    [Fact]
    public void Labels_show_the_saved_language_and_change_with_it()
    {
        Assert.Equal("Case Simulator", Text("Title"));
        // The language is picked by its tag and then applied, and is saved as 1.
        Do("click LocalisationManager ActiveLanguageTag ru_RU", "click LocalisationManager ChangeLanguageToActive");
        Assert.Equal("Симулятор кейсов", Text("Title"));
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        // Changing the language leaves a single manager.
        Assert.Single(Object.FindObjectsOfType<LocalisationManager>());

        // Starting again in the same folder keeps the saved language.
        Game.Start(Folder);
        Do("click Statistics Sts_Canvas");
        Assert.Equal("Статистика", Text("StatsTitle"));
    }

    [Fact]
    public void Links_counter_and_scene_buttons()
    {
        Do("click Test Count", "click Test Count");
        Assert.Equal(2, PlayerPrefs.GetInt("count"));
        Do("click Test SendEmail", "click Test VK");
        Assert.Contains("OpenURL: mailto:support@mail.example", Output);
        Assert.Contains("OpenURL: http://community.example/group", Output);
        GameObject menu = Find("Case_Canvas");
        Do("click Test HOmes");
        // Going home loads a new menu rather than keeping the old one.
        Assert.NotSame(menu, Find("Case_Canvas"));
        Do("click Test Hangar");
        Assert.NotNull(Script<Inventory.PageScript>());
    }
}
