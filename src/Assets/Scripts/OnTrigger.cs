/*
 * Awards a prize based on the last collider to enter this trigger. Each entry plays hitaudio on
 * the entering object and records its tag as prem. 9.7 seconds after the first entry, Spriter
 * shows the matching sprite and adds to PremMedal and premiumbar in PlayerPrefs. It also saves one
 * item of the matching id through the ItemAddScene on the object tagged lol.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class OnTrigger : MonoBehaviour
{
    public List<Sprite> Prem = new List<Sprite>(8);
    int prem;
    int prem_count;
    public GameObject Ukazat_aud;
    float prembar;
    AudioClip PRIZ;
    public AudioClip hitaudio;
    ItemAddScene Item;

    public SpriteRenderer spriteRenderer;

    void Start()
    {
        prem_count = PlayerPrefs.GetInt("PremMedal");
        spriteRenderer.GetComponent<SpriteRenderer>();
        PRIZ = Ukazat_aud.GetComponent<AudioSource>().clip;
        prembar = PlayerPrefs.GetFloat("premiumbar");
        Debug.Log(prembar);
        Item = GameObject.FindGameObjectWithTag("lol").gameObject.GetComponent<ItemAddScene>();
    }

    IEnumerator Spriter()
    {
        yield return new WaitForSeconds(9.7f);
        Ukazat_aud.GetComponent<AudioSource>().Play();

        // For prem n (1 to 8): sprite Prem[n-1], item id n, and a PremMedal gain equal to the
        // number in the tag name, with premiumbar rising by that gain / 10000. For example, Prem30
        // gives prem 5, +30 medals, +0.003 on the bar and item 5.
        if (prem == 1)
        {
            spriteRenderer.sprite = Prem[0];
            prem_count = prem_count + 1;
            prembar = prembar + 0.0001f;
            Item.AddItem(1, 1);
            Item.Save();
        }
        if (prem == 2)
        {
            spriteRenderer.sprite = Prem[1];
            prem_count = prem_count + 3;
            prembar = prembar + 0.0003f;
            Item.AddItem(2, 1);
            Item.Save();
        }
        if (prem == 3)
        {
            spriteRenderer.sprite = Prem[2];
            prem_count = prem_count + 7;
            prembar = prembar + 0.0007f;
            Item.AddItem(3, 1);
            Item.Save();
        }
        if (prem == 4)
        {
            spriteRenderer.sprite = Prem[3];
            prem_count = prem_count + 14;
            prembar = prembar + 0.0014f;
            Item.AddItem(4, 1);
            Item.Save();
        }
        if (prem == 5)
        {
            spriteRenderer.sprite = Prem[4];
            prem_count = prem_count + 30;
            prembar = prembar + 0.003f;
            Item.AddItem(5, 1);
            Item.Save();
        }
        if (prem == 6)
        {
            spriteRenderer.sprite = Prem[5];
            prem_count = prem_count + 90;
            prembar = prembar + 0.009f;
            Item.AddItem(6, 1);
            Item.Save();
        }
        if (prem == 7)
        {
            spriteRenderer.sprite = Prem[6];
            prem_count = prem_count + 180;
            prembar = prembar + 0.018f;
            Item.AddItem(7, 1);
            Item.Save();
        }
        if (prem == 8)
        {
            spriteRenderer.sprite = Prem[7];
            prem_count = prem_count + 360;
            prembar = prembar + 0.036f;
            Item.AddItem(8, 1);
            Item.Save();
        }
        // If prem is still 0 because no tag matched, both values are written back unchanged.
        PlayerPrefs.SetInt("PremMedal", prem_count);
        PlayerPrefs.SetFloat("premiumbar", prembar);
        // Every trigger entry starts its own Spriter, and they all wait the same 9.7 s. The first
        // one to finish awards the prize once, and this call cancels the rest still waiting.
        StopAllCoroutines();
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        StartCoroutine(Spriter());
        Debug.Log("Corut");
        // The entering object must have an AudioSource; its clip is replaced by hitaudio before it
        // plays.
        other.GetComponent<AudioSource>().clip = hitaudio;
        other.GetComponent<AudioSource>().Play();
        // Tags outside this list leave prem at its previous value.
        if (other.tag == "Prem1")
        {
            prem = 1;
        }
        if (other.tag == "Prem3")
        {
            prem = 2;
        }
        if (other.tag == "Prem7")
        {
            prem = 3;
        }
        if (other.tag == "Prem14")
        {
            prem = 4;

        }
        if (other.tag == "Prem30")
        {
            prem = 5;

        }
        if (other.tag == "Prem90")
        {
            prem = 6;

        }
        if (other.tag == "Prem180")
        {
            prem = 7;
        }
        if (other.tag == "Prem360")
        {
            prem = 8;
        }

    }

}
