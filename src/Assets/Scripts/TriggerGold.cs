/*
 * Awards one of 39 prizes when another 2D collider enters this trigger. OnTriggerEnter2D plays a
 * hit clip on the entering object and turns its tag into a prize index stored in zoloto. The
 * Spriter coroutine it starts waits 9.7 seconds, plays Ukazat_aud's audio and shows the prize
 * sprite. It then adds the tag's number to the medal total and a millionth of it to the goldbar
 * float, adds one item to the scene inventory and saves it. The totals live in player preferences,
 * which are read in Start and written at the end of Spriter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TriggerGold : MonoBehaviour
{

    /// <summary>
    /// Prize index from 1 to 39, chosen by OnTriggerEnter2D; it stays 0 until a known tag is hit,
    /// and while it is 0 no prize branch runs.
    /// </summary>
    int zoloto;
    /// <summary>
    /// Running total loaded from ZolotoMedal; each prize adds the number written in the tag that
    /// chose it.
    /// </summary>
    int zoloto_count;
    public GameObject Ukazat_aud;
    /// <summary>
    /// Float copy of the total scaled down by one million; repeated small additions carry float
    /// rounding that the integer total does not.
    /// </summary>
    float zolotobar;
    private AudioClip PRIZ;
    public AudioClip hitaudio;
    public SpriteRenderer spriteRenderer;
    /// <summary>
    /// The 39 passed to the constructor is only a starting capacity; the sprites are set in the
    /// inspector, and prize n shows Gold[n-1].
    /// </summary>
    public List<Sprite> Gold = new List<Sprite>(39);
    /// <summary>
    /// Found in Start through the object tagged lol; every prize adds one item to it and then
    /// saves.
    /// </summary>
    private ItemAddScene Item;

    /// <summary>
    /// Totals are read once here, so Spriter later writes back these copies plus its prize.
    /// </summary>
    void Start()
    {
        zoloto_count = PlayerPrefs.GetInt("ZolotoMedal");
        spriteRenderer.GetComponent<SpriteRenderer>();
        zolotobar = PlayerPrefs.GetFloat("goldbar");
        PRIZ = Ukazat_aud.GetComponent<AudioSource>().clip;
        Debug.Log(zolotobar);
        Item = GameObject.FindGameObjectWithTag("lol").gameObject.GetComponent<ItemAddScene>();
    }
    IEnumerator Spriter()
    {
        // Waits 9.7 s before reading zoloto, so the assignment OnTriggerEnter2D makes just after
        // StartCoroutine is already in place.
        yield return new WaitForSeconds(9.7f);

        Ukazat_aud.GetComponent<AudioSource>().Play();


        // Prize 1 shows Gold[0], adds 283 to the total and 0.000283 to the float, and gives item
        // 47.
        if (zoloto == 1)
        {
            spriteRenderer.sprite = Gold[0];
            zoloto_count = zoloto_count + 283;
            zolotobar = zolotobar + 0.000283f;
            Item.AddItem(47,1);
            Item.Save();
        }
        // From prize 2 onwards, the item id is the prize index plus 7: prize 2 gives item 9 and
        // prize 39 gives item 46.
        if (zoloto == 2)
        {
            spriteRenderer.sprite = Gold[1];
            zoloto_count = zoloto_count + 346;
            zolotobar = zolotobar + 0.000346f;
            Item.AddItem(9, 1);
            Item.Save();
        }
        if (zoloto == 3)
        {
            spriteRenderer.sprite = Gold[2];
            zoloto_count = zoloto_count + 500;
            // Prize 3 adds 500 and 0.0005 and gives item 10.
            zolotobar = zolotobar + 0.0005f;
            Item.AddItem(10, 1);
            Item.Save();
        }
        if (zoloto == 4)
        {
            spriteRenderer.sprite = Gold[3];
            zoloto_count = zoloto_count + 721;
            zolotobar = zolotobar + 0.000721f;
            Item.AddItem(11, 1);
            Item.Save();
        }
        if (zoloto == 5)
        {
            spriteRenderer.sprite = Gold[4];
            zoloto_count = zoloto_count + 974;
            zolotobar = zolotobar + 0.000974f;
            Item.AddItem(12, 1);
            Item.Save();
        }
        // Prize 6 adds 1000 and 0.001 and gives item 13.
        if (zoloto == 6)
        {
            spriteRenderer.sprite = Gold[5];
            zoloto_count = zoloto_count + 1000;
            zolotobar = zolotobar + 0.001f;
            Item.AddItem(13, 1);
            Item.Save();
        }
        if (zoloto == 7)
        {
            spriteRenderer.sprite = Gold[6];
            zoloto_count = zoloto_count + 1291;
            zolotobar = zolotobar + 0.001291f;
            Item.AddItem(14, 1);
            Item.Save();
        }
        if (zoloto == 8)
        {
            spriteRenderer.sprite = Gold[7];
            zoloto_count = zoloto_count + 1630;
            zolotobar = zolotobar + 0.00163f;
            Item.AddItem(15, 1);
            Item.Save();
        }
        if (zoloto == 9)
        {
            spriteRenderer.sprite = Gold[8];
            zoloto_count = zoloto_count + 1957;
            zolotobar = zolotobar + 0.001957f;
            Item.AddItem(16, 1);
            Item.Save();
        }
        if (zoloto == 10)
        {
            spriteRenderer.sprite = Gold[9];
            zoloto_count = zoloto_count + 2243;
            zolotobar = zolotobar + 0.002243f;
            Item.AddItem(17, 1);
            Item.Save();
        }
        // Prize 11 adds 2500 and 0.0025 and gives item 18.
        if (zoloto == 11)
        {
            spriteRenderer.sprite = Gold[10];
            zoloto_count = zoloto_count + 2500;
            zolotobar = zolotobar + 0.0025f;
            Item.AddItem(18, 1);
            Item.Save();
        }
        if (zoloto == 12)
        {
            spriteRenderer.sprite = Gold[11];
            zoloto_count = zoloto_count + 3127;
            zolotobar = zolotobar + 0.003127f;
            Item.AddItem(19, 1);
            Item.Save();
        }
        if (zoloto == 13)
        {
            spriteRenderer.sprite = Gold[12];
            zoloto_count = zoloto_count + 3899;
            zolotobar = zolotobar + 0.003899f;
            Item.AddItem(20, 1);
            Item.Save();
        }
        if (zoloto == 14)
        {
            spriteRenderer.sprite = Gold[13];
            zoloto_count = zoloto_count + 4482;
            zolotobar = zolotobar + 0.004482f;
            Item.AddItem(21, 1);
            Item.Save();
        }
        if (zoloto == 15)
        {
            spriteRenderer.sprite = Gold[14];
            zoloto_count = zoloto_count + 4765;
            zolotobar = zolotobar + 0.004765f;
            Item.AddItem(22, 1);
            Item.Save();
        }
        if (zoloto == 16)
        {
            spriteRenderer.sprite = Gold[15];
            zoloto_count = zoloto_count + 5000;
            zolotobar = zolotobar + 0.005f;
            Item.AddItem(23, 1);
            Item.Save();
        }
        if (zoloto == 17)
        {
            spriteRenderer.sprite = Gold[16];
            zoloto_count = zoloto_count + 5422;
            zolotobar = zolotobar + 0.005422f;
            Item.AddItem(24, 1);
            Item.Save();
        }
        if (zoloto == 18)
        {
            spriteRenderer.sprite = Gold[17];
            zoloto_count = zoloto_count + 5600;
            zolotobar = zolotobar + 0.0056f;
            Item.AddItem(25, 1);
            Item.Save();
        }
        if (zoloto == 19)
        {
            spriteRenderer.sprite = Gold[18];
            zoloto_count = zoloto_count + 6132;
            zolotobar = zolotobar + 0.006132f;
            Item.AddItem(26, 1);
            Item.Save();
        }
        if (zoloto == 20)
        {
            spriteRenderer.sprite = Gold[19];
            zoloto_count = zoloto_count + 6894;
            zolotobar = zolotobar + 0.006894f;
            Item.AddItem(27, 1);
            Item.Save();
        }
        // Prize 21 shows Gold[20], adds 7500 and 0.0075, and gives item 28.
        if (zoloto == 21)
        {
            spriteRenderer.sprite = Gold[20];
            zoloto_count = zoloto_count + 7500;
            zolotobar = zolotobar + 0.0075f;
            Item.AddItem(28, 1);
            Item.Save();
        }
        if (zoloto == 22)
        {
            spriteRenderer.sprite = Gold[21];
            zoloto_count = zoloto_count + 7768;
            zolotobar = zolotobar + 0.007768f;
            Item.AddItem(29, 1);
            Item.Save();
        }
        if (zoloto == 23)
        {
            spriteRenderer.sprite = Gold[22];
            zoloto_count = zoloto_count + 8432;
            zolotobar = zolotobar + 0.008432f;
            Item.AddItem(30, 1);
            Item.Save();
        }
        if (zoloto == 24)
        {
            spriteRenderer.sprite = Gold[23];
            zoloto_count = zoloto_count + 9101;
            zolotobar = zolotobar + 0.009101f;
            Item.AddItem(31, 1);
            Item.Save();
        }
        if (zoloto == 25)
        {
            spriteRenderer.sprite = Gold[24];
            zoloto_count = zoloto_count + 9763;
            zolotobar = zolotobar + 0.009763f;
            Item.AddItem(32, 1);
            Item.Save();
        }
        // Prize 26 shows Gold[25], adds 10000 and 0.01, and gives item 33.
        if (zoloto == 26)
        {
            spriteRenderer.sprite = Gold[25];
            zoloto_count = zoloto_count + 10000;
            zolotobar = zolotobar + 0.01f;
            Item.AddItem(33, 1);
            Item.Save();
        }
        if (zoloto == 27)
        {
            spriteRenderer.sprite = Gold[26];
            zoloto_count = zoloto_count + 11973;
            zolotobar = zolotobar + 0.011973f;
            Item.AddItem(34, 1);
            Item.Save();
        }
        if (zoloto == 28)
        {
            spriteRenderer.sprite = Gold[27];
            zoloto_count = zoloto_count + 12569;
            zolotobar = zolotobar + 0.012569f;
            Item.AddItem(35, 1);
            Item.Save();
        }
        if (zoloto == 29)
        {
            spriteRenderer.sprite = Gold[28];
            zoloto_count = zoloto_count + 14414;
            zolotobar = zolotobar + 0.014414f;
            Item.AddItem(36, 1);
            Item.Save();
        }
        if (zoloto == 30)
        {
            spriteRenderer.sprite = Gold[29];
            zoloto_count = zoloto_count + 15606;
            zolotobar = zolotobar + 0.015606f;
            Item.AddItem(37, 1);
            Item.Save();
        }
        // Prize 31 adds 15910 and 0.01591 and gives item 38.
        if (zoloto == 31)
        {
            spriteRenderer.sprite = Gold[30];
            zoloto_count = zoloto_count + 15910;
            zolotobar = zolotobar + 0.01591f;
            Item.AddItem(38, 1);
            Item.Save();
        }
        if (zoloto == 32)
        {
            spriteRenderer.sprite = Gold[31];
            zoloto_count = zoloto_count + 16145;
            zolotobar = zolotobar + 0.016145f;
            Item.AddItem(39, 1);
            Item.Save();
        }
        if (zoloto == 33)
        {
            spriteRenderer.sprite = Gold[32];
            zoloto_count = zoloto_count + 17103;
            zolotobar = zolotobar + 0.017103f;
            Item.AddItem(40, 1);
            Item.Save();
        }
        if (zoloto == 34)
        {
            spriteRenderer.sprite = Gold[33];
            zoloto_count = zoloto_count + 17654;
            zolotobar = zolotobar + 0.017654f;
            Item.AddItem(41, 1);
            Item.Save();
        }
        if (zoloto == 35)
        {
            spriteRenderer.sprite = Gold[34];
            zoloto_count = zoloto_count + 19867;
            zolotobar = zolotobar + 0.019867f;
            Item.AddItem(42, 1);
            Item.Save();
        }
        if (zoloto == 36)
        {
            spriteRenderer.sprite = Gold[35];
            zoloto_count = zoloto_count + 22331;
            zolotobar = zolotobar + 0.022331f;
            Item.AddItem(43, 1);
            Item.Save();
        }
        if (zoloto == 37)
        {
            spriteRenderer.sprite = Gold[36];
            zoloto_count = zoloto_count + 23250;
            zolotobar = zolotobar + 0.02325f;
            Item.AddItem(44, 1);
            Item.Save();
        }
        if (zoloto == 38)
        {
            spriteRenderer.sprite = Gold[37];
            zoloto_count = zoloto_count + 24674;
            zolotobar = zolotobar + 0.024674f;
            Item.AddItem(45, 1);
            Item.Save();
        }
        // Prize 39 uses the last sprite index, 38, and the largest increment, 25000.
        if (zoloto == 39)
        {
            spriteRenderer.sprite = Gold[38];
            zoloto_count = zoloto_count + 25000;
            zolotobar = zolotobar + 0.025f;
            Item.AddItem(46, 1);
            Item.Save();
        }
        // Both keys receive the same total; they are written even when no branch ran, which leaves
        // the stored values as they were loaded.
        PlayerPrefs.SetInt("ZolotoMedal", zoloto_count);
        PlayerPrefs.SetInt("GoldMedal", zoloto_count);
        PlayerPrefs.SetFloat("goldbar", zolotobar);
        // Ends every coroutine on this component, including a later Spriter still waiting.
        // Example: hits tagged 500 at 0 s and 1000 at 2 s leave zoloto at 6 when the first wait
        // ends, so prize 6 is awarded once and the second coroutine never finishes.
        StopAllCoroutines();
       

    }
    /// <summary>
    /// Each entry starts a fresh Spriter, swaps the entering object's AudioSource clip to hitaudio
    /// and plays it, then maps the collider's tag to a prize index.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        StartCoroutine(Spriter());
        Debug.Log("Corut");
        // The entering object is expected to carry an AudioSource; its clip is replaced before
        // each play.
        other.GetComponent<AudioSource>().clip = hitaudio;
        other.GetComponent<AudioSource>().Play();
        #region ifs
        // The tags are distinct strings, so at most one comparison matches; an unknown tag leaves
        // zoloto at its previous value.
        if (other.tag == "283")
        {
            // Example: a collider tagged 283 selects prize 1.
            zoloto = 1;
        }
        if (other.tag == "346")
        {
            zoloto = 2;
        }
        if (other.tag == "500")
        {
            zoloto = 3;
        }
        if (other.tag == "721")
        {
            zoloto = 4;
        }
        if (other.tag == "974")
        {
            zoloto = 5;
        }
        // Tag 1000 selects prize 6.
        if (other.tag == "1000")
        {
            zoloto = 6;
        }
        if (other.tag == "1291")
        {
            zoloto = 7;
        }
        if (other.tag == "1630")
        {
            zoloto = 8;
        }
        if (other.tag == "1957")
        {
            zoloto = 9;
        }
        if (other.tag == "2243")
        {
            zoloto = 10;
        }
        if (other.tag == "2500")
        {
            zoloto = 11;
        }
        if (other.tag == "3127")
        {
            zoloto = 12;
        }
        if (other.tag == "3899")
        {
            zoloto = 13;
        }
        if (other.tag == "4482")
        {
            zoloto = 14;
        }
        if (other.tag == "4765")
        {
            zoloto = 15;
        }
        if (other.tag == "5000")
        {
            zoloto = 16;
        }
        if (other.tag == "5422")
        {
            zoloto = 17;
        }
        if (other.tag == "5600")
        {
            zoloto = 18;
        }
        if (other.tag == "6132")
        {
            zoloto = 19;
        }
        if (other.tag == "6894")
        {
            zoloto = 20;
        }
        if (other.tag == "7500")
        {
            zoloto = 21;
        }
        if (other.tag == "7768")
        {
            zoloto = 22;
        }
        if (other.tag == "8432")
        {
            zoloto = 23;
        }
        if (other.tag == "9101")
        {
            zoloto = 24;
        }
        if (other.tag == "9763")
        {
            zoloto = 25;
        }
        // Tag 10000 selects prize 26.
        if (other.tag == "10000")
        {
            zoloto = 26;
        }
        if (other.tag == "11973")
        {
            zoloto = 27;
        }
        if (other.tag == "12569")
        {
            zoloto = 28;
        }
        if (other.tag == "14414")
        {
            zoloto = 29;
        }
        if (other.tag == "15606")
        {
            zoloto = 30;
        }
        if (other.tag == "15910")
        {
            zoloto = 31;
        }
        if (other.tag == "16145")
        {
            zoloto = 32;
        }
        if (other.tag == "17103")
        {
            zoloto = 33;
        }
        if (other.tag == "17654")
        {
            zoloto = 34;
        }
        if (other.tag == "19867")
        {
            zoloto = 35;
        }
        if (other.tag == "22331")
        {
            zoloto = 36;
        }
        if (other.tag == "23250")
        {
            zoloto = 37;
        }
        if (other.tag == "24674")
        {
            zoloto = 38;
        }
        // Tag 25000 selects the last prize, 39.
        if (other.tag == "25000")
        {
            zoloto = 39;
        }
        #endregion
    }
}
