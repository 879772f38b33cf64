// The game's scenes as the Unity editor held them, built in code: the objects, names, tags and inspector
// values that the scripts look up. Art and sound are blank placeholders named after what they stand for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Inventory;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders for each scene name are registered with Engine and run when a loaded scene is built;
/// each creates the objects the scripts look up and fills their public fields through Obj, Add, Set
/// and Fill.
/// </summary>
public static class Scenes
{
    // the prize tags in the order of the prize numbers that the triggers give them
    public static readonly string[] TankTags = ("3485m church is-2 is-6 isu is-3 kv-5 kv220 mat4 rudy su100y su12244 t-54 t28 t127 val "
        + "a45 ac1 at15a crom ex fv4202 lmk matbp tog2 wz111 type64 t343 112 59pat amx1357 cdc fcm m4a1 b2740 dm jt kanon krupp lowe "
        + "m4190gf mutz panth pz3k pz4 s35 t25 turan3 vk4203 chin ht6 m22 m4a2 patton ram2 sp scorp sta2 t2lt t14 t34").Split(' ');
    public static readonly string[] GoldTags = ("283 346 500 721 974 1000 1291 1630 1957 2243 2500 3127 3899 4482 4765 5000 5422 5600 "
        + "6132 6894 7500 7768 8432 9101 9763 10000 11973 12569 14414 15606 15910 16145 17103 17654 19867 22331 23250 24674 25000").Split(' ');
    public static readonly string[] PremTags = "Prem1 Prem3 Prem7 Prem14 Prem30 Prem90 Prem180 Prem360".Split(' ');
    public static readonly string[] PlaneTags = ("ba27 bf110c6 bsh-1 c714 ar197 fw190 ha137 i260 il-2 j4m j8m ki-43 ki-88 la-11 lbsh m20 "
        + "me109 me209 meteor mustang nc1070 p39q p40 seafang spitfire xf4f xf4u xfl xp-50 xp-58 xp-75 yak").Split(' ');

    /// <summary>
    /// Two names share each of the menu and hangar builders, and the four case scenes differ only
    /// in generator, trigger, prize tags, save file number and pointer position.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("1", Menu);
        Engine.AddScene("Stats", Menu);
        Engine.AddScene("Tanks", () => Case(typeof(Generator_tanks), typeof(TriggerTank), TankTags, 0, 0));
        Engine.AddScene("gold", () => Case(typeof(Generator_golds), typeof(TriggerGold), GoldTags, 1, 0));
        Engine.AddScene("wows", () => Case(typeof(Generator_wows), typeof(OnTrigger), PremTags, 2, 0));
        // The plane case reuses the tank generator and moves the pointer to x = -60.
        Engine.AddScene("planes", () => Case(typeof(Generator_tanks), typeof(TriggerPlane), PlaneTags, 3, -60));
        Engine.AddScene("hangar", Hangar);
        Engine.AddScene("Hangar", Hangar);
    }

    static void Menu()
    {
        var localisation = Obj("LocalisationHandler", null, typeof(LocalisationManager)).GetComponent<LocalisationManager>();
        // The file is read from Localisation.json beside the executable; File.ReadAllText throws
        // if it is absent, so the menu cannot be built without it.
        localisation.localisationFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Localisation.json")));

        GameObject cases = Obj("Case_Canvas", null, typeof(Statistics), typeof(Test), typeof(Reklama));
        GameObject stats = Obj("Stats_Canvas", null, typeof(FullStats));
        Labels(cases, "Title", "TanksCase", "GoldCase", "PremiumCase", "HangarButton");
        Labels(stats, "StatsTitle", "CasesOpenedLabel", "CoinsSpentLabel", "AdsViewedLabel", "LanguageButton");

        var shop = cases.GetComponent<Statistics>();
        shop.Stats_Canvas = stats;
        shop.Case_Canvas = cases;
        // The panels and their Enough texts are set before Fill, which skips fields that are not
        // null, so these texts sit inside their panels instead of directly under the canvas.
        shop.Panel_buy_tanks = Obj("Panel_buy_tanks", cases);
        shop.TanksEnough = Add<Text>("TanksEnough", shop.Panel_buy_tanks);
        shop.Panel_buy_golds = Obj("Panel_buy_golds", cases);
        shop.GoldsEnough = Add<Text>("GoldsEnough", shop.Panel_buy_golds);
        shop.Panel_buy_premium = Obj("Panel_buy_premium", cases);
        shop.PremiumEnough = Add<Text>("PremiumEnough", shop.Panel_buy_premium);
        Fill(shop, cases);
        Fill(cases.GetComponent<Reklama>(), cases);

        var full = stats.GetComponent<FullStats>();
        full.Stats_Canvas = stats;
        full.Case_Canvas = cases;
        Fill(full, stats);
        // Fill makes MEDALTANK a bare child object, so its Image is added afterwards.
        full.MEDALTANK.AddComponent<Image>();
    }

    static void Case(Type generator, Type trigger, string[] tags, int saveFile, float pointerX)
    {
        // The camera carries huo, which loads and shows the video ad.
        Obj("Main Camera", null, typeof(huo));
        GameObject prizes = Obj("ItemAddScene", null, typeof(ItemAddScene));
        prizes.tag = "lol";
        // The save file is numbered per case: 0 for tanks, 1 for gold, 2 for wows and 3 for
        // planes.
        prizes.GetComponent<ItemAddScene>().NumberSaveFile = saveFile;
        GameObject canvas = Obj("Canvas", null);
        SpriteRenderer result = Add<SpriteRenderer>("Sprite", canvas);
        if (trigger == typeof(TriggerPlane))
        {
            // Only the plane case gets the Ten sound, under its own Canvas_one.
            Obj("Ten", Obj("Canvas_one", null), typeof(AudioSource));
        }

        // the strip starts at 0 with its prizes from x = 70 on and moves about 250 to the left: the pointer
        // is placed so that its first hit comes early enough for the prize coroutine to see the last one
        GameObject pointer = Obj("ukazat", null, typeof(Collider2D), typeof(AudioSource), trigger);
        pointer.transform.position = new Vector3(pointerX, 0, 0);
        // Both colliders are boxes centred on their objects: the pointer is 0.2 wide and each
        // prize 5.1 wide, so a prize touches the pointer while their centres are less than 2.65
        // apart, for example a prize at x = 2 against the pointer at 0.
        pointer.GetComponent<Collider2D>().size = new Vector2(0.2f, 1);
        pointer.GetComponent<AudioSource>().clip = new AudioClip("priz");
        // The generator is the only MonoBehaviour on Strip, so GetComponent<MonoBehaviour> returns
        // it.
        var strip = Obj("Strip", null, generator).GetComponent<MonoBehaviour>();
        Set(strip, "ukazat", pointer);
        // The generator's prefab arrays get one prize prefab per slot in tag order, repeating when
        // an array is longer than the tag list.
        Fill(strip, canvas, null, tags.Select(Prize).ToArray());
        // Collider2D and AudioSource are plain components here, so the trigger is the pointer's
        // only MonoBehaviour.
        var prize = pointer.GetComponent<MonoBehaviour>();
        Set(prize, "Ukazat_aud", pointer);
        Set(prize, "spriteRenderer", result);
        // The trigger's List<Sprite> fields get one sprite per tag, in the prize-number order of
        // the tags.
        Fill(prize, canvas, tags);
    }

    /// <summary>
    /// Prefabs stay outside the scene until they are copied, and each is tagged with its own name
    /// from the tag list.
    /// </summary>
    static GameObject Prize(string tag)
    {
        GameObject prize = GameObject.Prefab(tag, typeof(Collider2D), typeof(AudioSource));
        prize.tag = tag;
        prize.GetComponent<Collider2D>().size = new Vector2(5.1f, 1);
        return prize;
    }

    static void Hangar()
    {
        GameObject inventory = Obj("ItemDataBase", null, typeof(ItemDataBaseScript));
        inventory.tag = "Inventory";
        var items = inventory.GetComponent<ItemDataBaseScript>();
        items._ItemsDatabase = new ItemDataBase();
        // For example, id 8 sells for 12, ids 9 to 47 for 18, and id 48 for 13.
        for (int id = 1; id <= 108; id++)
        {
            // premium days 1-8, gold 9-47 (planes 12-43 share them), tanks 48-108: half of what their case costs
            int value = id <= 8 ? 12 : id <= 47 ? 18 : 13;
            items._ItemsDatabase._ItemBase.Add(new Items { _IdItem = id, _TextureObject = new Sprite("item" + id), _Value = value });
        }

        // Icon, with Counter and CountText beneath it, is a prefab, and the Item's references stay
        // inside this tree, so Instantiate points each copy's fields at that copy's own Image,
        // Counter and Text.
        GameObject icon = GameObject.Prefab("Icon", typeof(Image), typeof(Item));
        GameObject counter = GameObject.Prefab("Counter");
        counter.transform.SetParent(icon.transform);
        GameObject countText = GameObject.Prefab("CountText", typeof(Text));
        countText.transform.SetParent(counter.transform);
        var item = icon.GetComponent<Item>();
        item._ImageTexture = icon.GetComponent<Image>();
        item._CounterObject = counter;
        item._CountText = countText.GetComponent<Text>();

        var page = Obj("PageScript", null, typeof(PageScript)).GetComponent<PageScript>();
        page._IconsObj = icon;
        page._PageTransfo = Obj("Page", null);
        page._Pages = new Page();
        page._MaxVechicleCount = 100;
        page.Inventorys = items;

        GameObject pages = Obj("Pages", null, typeof(Payobj));
        pages.tag = "Pages";
        var pay = pages.GetComponent<Payobj>();
        pay.pages = page;
        pay.Inventorys = items;
        pay.dropPanel = Obj("dropPanel", pages);
        pay.img = Img("img", pay.dropPanel);
        // The field is named Count, the name the host's type command looks up with
        // GameObject.Find.
        pay.inp = Add<InputField>("Count", pay.dropPanel);
        // With textComponent set, writing the field's text also updates this child Text, which
        // show prints.
        pay.inp.textComponent = Add<Text>("Text", pay.inp.gameObject);
        // The listener ignores the typed text, and EditCount runs each time onEndEdit is raised.
        pay.inp.onEndEdit.AddListener(text => pay.EditCount());
        pay.payText = Add<Text>("payText", pay.dropPanel);
        // Fill runs last so the fields set above are kept.
        Fill(pay, pages);
        GameObject resg = Obj("Resg", null, typeof(Resg));
        Fill(resg.GetComponent<Resg>(), resg);
    }

    /// <summary>
    /// A GameObject made with new joins the live scene, unlike a Prefab, and with no parent it is a
    /// root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        var g = new GameObject(name, components);
        g.transform.SetParent(parent?.transform);
        return g;
    }

    static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Obj(name, parent, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// The CanvasRenderer gives the image an alpha that show prints and SetAlpha can change.
    /// </summary>
    static Image Img(string name, GameObject parent)
    {
        return Obj(name, parent, typeof(Image), typeof(CanvasRenderer)).GetComponent<Image>();
    }

    static void Labels(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            Add<Text>(name, parent);
        }
    }

    /// <summary>
    /// A field that the script does not declare as public is skipped without error.
    /// </summary>
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field)?.SetValue(script, value);
    }

    // what the inspector held in the public fields left empty: a child object for each Text, Image and
    // GameObject, named after the field; a blank for each Sprite and AudioClip; the prize prefabs and sprites
    static void Fill(MonoBehaviour script, GameObject parent, string[] tags = null, GameObject[] prefabs = null)
    {
        // Only public instance fields are filled, inherited ones included.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            object value = f.GetValue(script);
            // Prefab arrays and sprite lists are always replaced, keeping an array's length, so a
            // 5-slot array with 3 prefabs gets prefabs 0, 1, 2, 0, 1; other fields are filled only
            // while null.
            if (f.FieldType == typeof(GameObject[]))
                value = Enumerable.Range(0, ((GameObject[])value).Length).Select(i => prefabs[i % prefabs.Length]).ToArray();
            else if (f.FieldType == typeof(List<Sprite>))
                value = tags.Select(tag => new Sprite(tag)).ToList();
            else if (value != null)
                continue;
            else if (f.FieldType == typeof(Text))
                value = Add<Text>(f.Name, parent);
            else if (f.FieldType == typeof(Image))
                value = Img(f.Name, parent);
            else if (f.FieldType == typeof(GameObject))
                value = Obj(f.Name, parent);
            else if (f.FieldType == typeof(Sprite))
                value = new Sprite(f.Name);
            else if (f.FieldType == typeof(AudioClip))
                value = new AudioClip(f.Name);
            // A null field of any other type is written back as null, leaving it unchanged.
            f.SetValue(script, value);
        }
    }
}
