using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CaseTests : GameTest
{
    [Fact]
    public void Tank_case_awards_the_tank_under_the_pointer_and_saves_it()
    {
        // Five already owned, so the opening is seen to add exactly one, giving 6.
        PlayerPrefs.SetInt("TankCount", 5);
        Do("click Statistics Buy_Tanks", "click Generator_tanks Generation");
        Assert.Equal(1, PlayerPrefs.GetInt("open_case"));
        Assert.Equal(1, PlayerPrefs.GetInt("rekl"));
        // The exit canvas shows only once the strip has stopped, between 11.1 and 12 seconds after
        // the click.
        Do("wait 11.1");
        Assert.Null(Find("Canvas_exit"));
        Do("wait 0.9");
        Assert.NotNull(Find("Canvas_exit"));
        Assert.Equal(1, PlayerPrefs.GetInt("counter_open"));
        // The first opening shows no ad, since counter_open only reaches 1.
        Assert.DoesNotContain("Ad shown", Output);

        string tank = Find("/Canvas/Sprite").GetComponent<SpriteRenderer>().sprite.name;
        Assert.Contains(tank, UnderPointer());
        AudioSource sound = Find("ukazat").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Assert.Equal("priz", sound.clip.name);
        var saved = Assert.Single(Prizes("0.gd"));
        // the ids follow the tags, but for Japan's sta2, which takes 99 after Japan's other two
        string[] byId = Scenes.TankTags.Take(51).Append("sta2").Concat(Scenes.TankTags.Skip(51).Where(t => t != "sta2")).ToArray();
        // The first tag gets id 48, the tag at index 50 gets 98.
        Assert.Equal(48 + System.Array.IndexOf(byId, tank), saved._Ids);
        Assert.Equal(6, PlayerPrefs.GetInt("TankCount"));

        Do("click Generator_tanks Home");
        Assert.NotNull(Script<Statistics>());
    }

    [Fact]
    public void First_copy_raises_the_nation_once_and_a_rare_tank_counts_every_time()
    {
        for (int open = 1; open <= 2; open++)
        {
            Do("scene Tanks");
            var strip = Script<Generator_tanks>();
            // Every slot of the 61 holds is-2, so whichever lands under the pointer is that tank.
            strip.array = Enumerable.Repeat(strip.array.First(p => p.tag == "is-2"), 61).ToArray();
            Do("click Generator_tanks Generation", "wait 12");
            // The second copy leaves the nation count at 1, while RareTank and the stored count go
            // up by one for each opening.
            Assert.Equal(1, PlayerPrefs.GetInt("UssrCount"));
            // One tank of the nation's 16 fills 1/16 of the bar.
            Assert.Equal(0.0625f, PlayerPrefs.GetFloat("USFBar"));
            Assert.Equal(open, PlayerPrefs.GetInt("RareTank"));
            Assert.Equal(open, Prizes("0.gd").Single(p => p._Ids == 50)._Counts);
        }
    }

    [Fact]
    public void Gold_case_adds_the_amount_won()
    {
        Do("scene gold", "click Generator_golds Generation", "wait 12");
        string gold = Find("/Canvas/Sprite").GetComponent<SpriteRenderer>().sprite.name;
        Assert.Contains(gold, UnderPointer());
        Assert.Equal(int.Parse(gold), PlayerPrefs.GetInt("GoldMedal"));
        // The bar is the gold over one million, so 1234 gold gives 0.001234, checked to 5 places.
        Assert.Equal(int.Parse(gold) / 1e6f, PlayerPrefs.GetFloat("goldbar"), 5);
        Assert.Single(Prizes("1.gd"));
    }

    [Fact]
    public void Premium_case_adds_the_days_won()
    {
        Do("scene wows", "click Generator_wows Generation", "wait 12");
        string prem = Find("/Canvas/Sprite").GetComponent<SpriteRenderer>().sprite.name;
        Assert.Contains(prem, UnderPointer());
        // The first four characters of a premium tag come before the number of days.
        int days = int.Parse(prem.Substring(4));
        Assert.Equal(days, PlayerPrefs.GetInt("PremMedal"));
        // The bar is the days over 10000, so 30 days gives 0.003.
        Assert.Equal(days / 10000f, PlayerPrefs.GetFloat("premiumbar"), 5);
        // Ids start at 1, one past the tag's index.
        Assert.Equal(System.Array.IndexOf(Scenes.PremTags, prem) + 1, Assert.Single(Prizes("2.gd"))._Ids);
    }

    [Fact]
    public void Plane_case_shows_the_plane_and_counts_it()
    {
        Do("scene planes");
        Assert.Equal("0 / 0", Text("count_tech_text"));
        Assert.Null(Find("/Canvas_one/Ten"));
        Do("click Generator_tanks Generation", "wait 12");
        Assert.NotNull(Find("/Canvas/Sprite").GetComponent<SpriteRenderer>().sprite);
        Assert.True(Find("/Canvas_one/Ten").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("samolet"));
        Assert.Single(Prizes("3.gd"));
        Do("scene planes");
        Assert.Equal("0 / 1", Text("count_tech_text"));
    }

    [Fact]
    public void Prize_file_is_merged_at_start_stacked_by_id_saved_and_loaded()
    {
        WritePrizes(1, new ItemAddParam(5, 2));
        Do("scene gold");
        var prizes = Script<ItemAddScene>();
        // Starting the scene leaves the file's stack at 2 rather than doubling it.
        Assert.Equal(new[] { (5, 2) }, Prizes("1.gd").Select(p => (p._Ids, p._Counts)));
        prizes.AddItem(5, 1);
        prizes.AddItem(9, 1);
        // An id already held gains the count, and a new id is added at the end.
        Assert.Equal(new[] { (5, 3), (9, 1) }, prizes.Adds.Select(p => (p._Ids, p._Counts)));
        prizes.Save();
        Assert.Equal(new[] { (5, 3), (9, 1) }, Prizes("1.gd").Select(p => (p._Ids, p._Counts)));

        WritePrizes(0, new ItemAddParam(5, 1));
        prizes.Load();
        // Load adds onto what is held: 5 has 3 held, 3 from 1.gd and 1 from 0.gd, giving 7.
        Assert.Equal(new[] { (5, 7), (9, 2) }, prizes.Adds.Select(p => (p._Ids, p._Counts)));
    }

    [Fact]
    public void Every_fourth_opening_shows_an_interstitial()
    {
        // Three openings already counted, so this one is the fourth; the ad comes between 11 and
        // 12 seconds and the counter goes back to 0.
        PlayerPrefs.SetInt("counter_open", 3);
        Do("scene Tanks", "click Generator_tanks Generation", "wait 11");
        Assert.DoesNotContain("Ad shown", Output);
        Do("wait 1");
        Assert.Contains("Ad shown: video", Output);
        Assert.Equal(0, PlayerPrefs.GetInt("counter_open"));
    }
}
