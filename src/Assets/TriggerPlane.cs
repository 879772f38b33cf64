/*
 * Runs a delayed reward when another 2D collider enters this object's trigger. The entering
 * collider's tag picks one of 32 plane numbers. After a delay, the reward shows that plane's
 * sprite, adds a matching item through ItemAddScene and stores a running plane count. Start must
 * run first, because it looks up the shared scene objects (the item component, the sprite renderer
 * and Ten) and loads the counts from PlayerPrefs. OnTriggerEnter2D starts the Spriter coroutine
 * and only then writes the plane field, which the coroutine reads after its wait.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TriggerPlane : MonoBehaviour {
    /// <summary>
    /// Reward sprites; Spriter picks exactly one of them for each plane number from 1 to 32.
    /// </summary>
    public Sprite AR197;
    public Sprite BA27;
    public Sprite BF1110C6;
    public Sprite BSH1;
    public Sprite C714;
    public Sprite FW190;
    public Sprite HA137;
    public Sprite I260;
    public Sprite IL2;
    public Sprite J4M;
    public Sprite J8M;
    public Sprite KI43;
    public Sprite KI88;
    public Sprite LA11;
    public Sprite LBSH;
    public Sprite M20;
    public Sprite ME109tl;
    public Sprite ME209;
    public Sprite METEOR;
    public Sprite MUSTANG;
    public Sprite NC1070;
    public Sprite P39Q;
    public Sprite P40;
    public Sprite SEAFANG;
    public Sprite SPITFIRE;
    public Sprite XF4F;
    public Sprite XF4U;
    public Sprite XFL;
    public Sprite XP50;
    public Sprite XP58;
    public Sprite XP75;
    public Sprite YAK;
    /// <summary>
    /// Plane number from 1 to 32, set from the collider's tag in OnTriggerEnter2D and read by
    /// Spriter. It is 0 until a known tag arrives, and after that it keeps the last value set.
    /// </summary>
    private int plane;
    public AudioClip hitaudio;
    public SpriteRenderer spriteRenderer;
    /// <summary>
    /// Reward panel found in Start and kept inactive until Spriter shows it and plays its
    /// AudioSource.
    /// </summary>
    private GameObject Ten;
    public AudioClip priz;
    public Text count_tech_text;
    /// <summary>
    /// Loaded once in Start. shipCount is only displayed, while samoletCount is raised by Spriter
    /// and written back under "samolet".
    /// </summary>
    private int shipCount;
    private int samoletCount;

    private ItemAddScene Item;


    void Start()
    {
        // If any of these objects or components is missing from the scene, the chained calls throw
        // a NullReferenceException.
        Item = GameObject.FindGameObjectWithTag("lol").gameObject.GetComponent<ItemAddScene>();
        spriteRenderer = GameObject.Find("/Canvas/Sprite").GetComponent<SpriteRenderer>();
        Ten = GameObject.Find("/Canvas_one/Ten");
        // Hidden and given the prize clip now, so Spriter only has to activate it and call Play.
        Ten.SetActive(false);
        Ten.GetComponent<AudioSource>().clip = priz;
        // GetInt returns 0 for a key that was never saved, so a first run shows "0 / 0". The text
        // is set only here.
        shipCount = PlayerPrefs.GetInt("ship");
        samoletCount = PlayerPrefs.GetInt("samolet");
        count_tech_text.text = shipCount + " / " + samoletCount;
    }

    /// <summary>
    /// Waits, reveals the reward, then applies the plane chosen by the trigger. Because plane is
    /// read only after the delay, Spriter sees the value current at that moment, which includes a
    /// value written by a later trigger.
    /// </summary>
    IEnumerator Spriter()
    {
        // 8.2 seconds of scaled game time pass before anything below runs.
        yield return new WaitForSeconds(8.2f);
        // Ten is shown and its prize sound plays on every trigger, even when plane matches no
        // branch below.
        Ten.SetActive(true);
        Ten.GetComponent<AudioSource>().Play();

        // Each branch sets the sprite, adds one to samoletCount, passes an item id with amount 1
        // to AddItem and then calls Save. For planes 6 to 32 the id is plane + 11, so plane 6
        // gives 17 and plane 32 gives 43. Planes 1 to 4 give 13 to 16, and plane 5 gives 12, so
        // each id from 12 to 43 is used once.
        if (plane == 1)
        {
            spriteRenderer.sprite = BA27;
            samoletCount += 1;
            Item.AddItem(13, 1);
            Item.Save();
        }

        if (plane == 2)
        {
            spriteRenderer.sprite = BF1110C6;
            samoletCount += 1;
            Item.AddItem(14, 1);
            Item.Save();
        }

        if (plane == 3)
        {
            spriteRenderer.sprite = BSH1;
            samoletCount += 1;
            Item.AddItem(15, 1);
            Item.Save();
        }

        if (plane == 4)
        {
            spriteRenderer.sprite = C714;
            samoletCount += 1;
            Item.AddItem(16, 1);
            Item.Save();
        }

        if (plane == 5)
        {
            // AR197 is plane 5 but takes item id 12, the lowest id in the table.
            spriteRenderer.sprite = AR197;
            samoletCount += 1;
            Item.AddItem(12, 1);
            Item.Save();
        }

        if (plane == 6)
        {
            spriteRenderer.sprite = FW190;
            samoletCount += 1;
            Item.AddItem(17, 1);
            Item.Save();
        }

        if (plane == 7)
        {
            spriteRenderer.sprite = HA137;
            samoletCount += 1;
            Item.AddItem(18, 1);
            Item.Save();
        }

        if (plane == 8)
        {
            spriteRenderer.sprite = I260;
            samoletCount += 1;
            Item.AddItem(19, 1);
            Item.Save();
        }

        if (plane == 9)
        {
            spriteRenderer.sprite = IL2;
            samoletCount += 1;
            Item.AddItem(20, 1);
            Item.Save();
        }

        if (plane == 10)
        {
            spriteRenderer.sprite = J4M;
            samoletCount += 1;
            Item.AddItem(21, 1);
            Item.Save();
        }

        if (plane == 11)
        {
            spriteRenderer.sprite = J8M;
            samoletCount += 1;
            Item.AddItem(22, 1);
            Item.Save();
        }

        if (plane == 12)
        {
            spriteRenderer.sprite = KI43;
            samoletCount += 1;
            Item.AddItem(23, 1);
            Item.Save();
        }

        if (plane == 13)
        {
            spriteRenderer.sprite = KI88;
            samoletCount += 1;
            Item.AddItem(24, 1);
            Item.Save();
        }

        if (plane == 14)
        {
            spriteRenderer.sprite = LA11;
            samoletCount += 1;
            Item.AddItem(25, 1);
            Item.Save();
        }

        if (plane == 15)
        {
            spriteRenderer.sprite = LBSH;
            samoletCount += 1;
            Item.AddItem(26, 1);
            Item.Save();
        }

        if (plane == 16)
        {
            spriteRenderer.sprite = M20;
            samoletCount += 1;
            Item.AddItem(27, 1);
            Item.Save();
        }

        if (plane == 17)
        {
            spriteRenderer.sprite = ME109tl;
            samoletCount += 1;
            Item.AddItem(28, 1);
            Item.Save();
        }

        if (plane == 18)
        {
            spriteRenderer.sprite = ME209;
            samoletCount += 1;
            Item.AddItem(29, 1);
            Item.Save();
        }

        if (plane == 19)
        {
            spriteRenderer.sprite = METEOR;
            samoletCount += 1;
            Item.AddItem(30, 1);
            Item.Save();
        }

        if (plane == 20)
        {
            spriteRenderer.sprite = MUSTANG;
            samoletCount += 1;
            Item.AddItem(31, 1);
            Item.Save();
        }

        if (plane == 21)
        {
            spriteRenderer.sprite = NC1070;
            samoletCount += 1;
            Item.AddItem(32, 1);
            Item.Save();
        }

        if (plane == 22)
        {
            spriteRenderer.sprite = P39Q;
            samoletCount += 1;
            Item.AddItem(33, 1);
            Item.Save();
        }

        if (plane == 23)
        {
            spriteRenderer.sprite = P40;
            samoletCount += 1;
            Item.AddItem(34, 1);
            Item.Save();
        }

        if (plane == 24)
        {
            spriteRenderer.sprite = SEAFANG;
            samoletCount += 1;
            Item.AddItem(35, 1);
            Item.Save();
        }

        if (plane == 25)
        {
            spriteRenderer.sprite = SPITFIRE;
            samoletCount += 1;
            Item.AddItem(36, 1);
            Item.Save();
        }

        if (plane == 26)
        {
            spriteRenderer.sprite = XF4F;
            samoletCount += 1;
            Item.AddItem(37, 1);
            Item.Save();
        }

        if (plane == 27)
        {
            spriteRenderer.sprite = XF4U;
            samoletCount += 1;
            Item.AddItem(38, 1);
            Item.Save();
        }

        if (plane == 28)
        {
            spriteRenderer.sprite = XFL;
            samoletCount += 1;
            Item.AddItem(39, 1);
            Item.Save();
        }

        if (plane == 29)
        {
            spriteRenderer.sprite = XP50;
            samoletCount += 1;
            Item.AddItem(40, 1);
            Item.Save();
        }

        if (plane == 30)
        {
            spriteRenderer.sprite = XP58;
            samoletCount += 1;
            Item.AddItem(41, 1);
            Item.Save();
        }

        if (plane == 31)
        {
            spriteRenderer.sprite = XP75;
            samoletCount += 1;
            Item.AddItem(42, 1);
            Item.Save();
        }

        if (plane == 32)
        {
            spriteRenderer.sprite = YAK;
            samoletCount += 1;
            Item.AddItem(43, 1);
            Item.Save();
        }

        // Written even when no branch ran, in which case the stored count is unchanged.
        PlayerPrefs.SetInt("samolet", samoletCount);
        // Ends every coroutine on this component, including a later Spriter still in its wait if a
        // second trigger came within 8.2 seconds.
        StopAllCoroutines();
    }
    /// <summary>
    /// Unity calls this when a 2D collider enters this object's trigger. The coroutine starts
    /// before the tag is checked, which works only because Spriter waits before reading plane.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        StartCoroutine(Spriter());
        // The entering object must carry an AudioSource, or GetComponent yields null and this line
        // throws; its clip is replaced with hitaudio and played.
        other.GetComponent<AudioSource>().clip = hitaudio;
        other.GetComponent<AudioSource>().Play();
        // Tags are compared exactly and case-sensitively, and no two checks share a tag, so at
        // most one sets plane. An unknown tag leaves plane at its previous value.
        if (other.tag == "ba27")
        {
            plane = 1;
        }

        if (other.tag == "bf110c6")
        {
            plane = 2;
        }

        if (other.tag == "bsh-1")
        {
            plane = 3;
        }

        if (other.tag == "c714")
        {
            plane = 4;
        }

        if (other.tag == "ar197")
        {
            plane = 5;
        }

        if (other.tag == "fw190")
        {
            plane = 6;
        }

        if (other.tag == "ha137")
        {
            plane = 7;
        }

        if (other.tag == "i260")
        {
            plane = 8;
        }

        if (other.tag == "il-2")
        {
            plane = 9;
        }

        if (other.tag == "j4m")
        {
            plane = 10;
        }

        if (other.tag == "j8m")
        {
            plane = 11;
        }

        if (other.tag == "ki-43")
        {
            plane = 12;
        }

        if (other.tag == "ki-88")
        {
            plane = 13;
        }

        if (other.tag == "la-11")
        {
            plane = 14;
        }

        if (other.tag == "lbsh")
        {
            plane = 15;
        }

        if (other.tag == "m20")
        {
            plane = 16;
        }

        if (other.tag == "me109")
        {
            plane = 17;
        }

        if (other.tag == "me209")
        {
            plane = 18;
        }

        if (other.tag == "meteor")
        {
            plane = 19;
        }

        if (other.tag == "mustang")
        {
            plane = 20;
        }

        if (other.tag == "nc1070")
        {
            plane = 21;
        }

        if (other.tag == "p39q")
        {
            plane = 22;
        }

        if (other.tag == "p40")
        {
            plane = 23;
        }

        if (other.tag == "seafang")
        {
            plane = 24;
        }

        if (other.tag == "spitfire")
        {
            plane = 25;
        }

        if (other.tag == "xf4f")
        {
            plane = 26;
        }

        if (other.tag == "xf4u")
        {
            plane = 27;
        }

        if (other.tag == "xfl")
        {
            plane = 28;
        }

        if (other.tag == "xp-50")
        {
            plane = 29;
        }

        if (other.tag == "xp-58")
        {
            plane = 30;
        }

        if (other.tag == "xp-75")
        {
            plane = 31;
        }

        if (other.tag == "yak")
        {
            plane = 32;
        }
    }

}
