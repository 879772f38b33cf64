using System.IO;
using System.Linq;
using Inventory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HangarTests : GameTest
{
    [Fact]
    public void A_won_tank_shows_in_the_hangar_and_is_kept()
    {
        Do("click Statistics Buy_Tanks", "click Generator_tanks Generation", "wait 12");
        int id = Prizes("0.gd").Single()._Ids;
        Do("click Generator_tanks Home", "click Statistics Hangar");
        // Opening the hangar moves the case prizes out of 0.gd into savedGames.gd.
        Assert.False(File.Exists(Path.Combine(Folder, "0.gd")));
        Assert.True(File.Exists(Path.Combine(Folder, "savedGames.gd")));
        // 200 less the 26 paid for the tank case.
        Assert.Equal("174", Text("/Resg/balance"));

        // Leaving and coming back shows the tank is kept between visits.
        for (int visit = 0; visit < 2; visit++)
        {
            Transform icon = Assert.Single(Find("Page").transform.Cast<Transform>());
            Assert.Equal("item" + id, icon.GetComponent<Image>().sprite.name);
            // A single copy shows no counter.
            Assert.Null(Find("Counter"));
            Do("click Resg Hangar");
            Assert.NotNull(Script<Statistics>());
            Do("scene hangar");
        }
    }

    [Fact]
    public void Vehicles_past_the_maximum_are_trimmed()
    {
        // 105 is more than the maximum of 100.
        WritePrizes(0, new ItemAddParam(50, 105));
        Do("scene hangar");
        Assert.Equal(100, Script<PageScript>().ItemsAdd.Single()._Counts);
        Assert.Equal("100", Text("CountText"));
    }

    [Fact]
    public void Keys_add_an_item_add_to_each_icon_and_print_the_save_path()
    {
        Do("scene hangar", "key A");
        Item icon = Assert.Single(Object.FindObjectsOfType<Item>());
        int count = icon._Count;
        Do("key F");
        // F adds one to the count shown on the icon.
        Assert.Equal((count + 1).ToString(), Text("/Page/Tank1/Counter/CountText"));
        Do("key H");
        Assert.Contains(Path.Combine(Folder, "savedGames.gd"), Output);

        // a mistyped command is answered, and the game goes on
        Do("key Q", "wait soon", "type", "click Tank1 AddCount");
        Assert.Contains("No key Q", Output);
        Assert.Contains("Not a number of seconds: soon", Output);
        Assert.Contains("AddCount takes no \"\"", Output);
        Assert.Equal(count + 1, icon._Count);
    }

    [Fact]
    public void Selling_pays_the_coins_and_lowers_the_stack()
    {
        WritePrizes(0, new ItemAddParam(50, 3));
        Do("scene hangar", "click Tank1 Pays");
        Assert.Equal("item50", Find("/Pages/dropPanel/img").GetComponent<Image>().sprite.name);
        Assert.Equal("3", Text("/Pages/dropPanel/Count/Text"));
        // 13 coins each for the 3 owned.
        Assert.Equal("x13 = 39", Text("payText"));

        Do("type Count 2");
        Assert.Equal("x13 = 26", Text("payText"));
        // Deleted so that the sale is seen to write the save again.
        File.Delete(Path.Combine(Folder, "savedGames.gd"));
        Do("click Payobj Pay");
        Assert.Null(Find("dropPanel"));
        // 200 plus 2 at 13 each.
        Assert.Equal(226, PlayerPrefs.GetInt("balance"));
        Assert.Equal("226", Text("moneyText"));
        Assert.Equal(1, Script<PageScript>().ItemsAdd.Single()._Counts);
        Assert.Equal(1, Script<Item>()._Count);
        Assert.True(File.Exists(Path.Combine(Folder, "savedGames.gd")));

        // Selling the last copy removes both the stack and its icon.
        Do("click Tank1 Pays", "click Payobj Pay");
        Assert.Empty(Script<PageScript>().ItemsAdd);
        Assert.Null(Find("Tank1"));
    }

    [Fact]
    public void The_count_to_sell_is_held_between_one_and_the_owned_count()
    {
        WritePrizes(0, new ItemAddParam(50, 3));
        // The count to sell is held between 1 and the 3 owned.
        Do("scene hangar", "click Tank1 Pays", "type Count 9");
        Assert.Equal("3", Text("/Pages/dropPanel/Count/Text"));
        Do("type Count 0");
        Assert.Equal("1", Text("/Pages/dropPanel/Count/Text"));
        Do("click Payobj Cancel");
        Assert.Null(Find("dropPanel"));
        // Cancelling pays nothing.
        Assert.Equal(200, PlayerPrefs.GetInt("balance"));
    }
}
