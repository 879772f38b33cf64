/*
 * Turns a 2D trigger contact into a delayed tank reveal that updates a saved collection.
 * OnTriggerEnter2D plays a hit sound on the touching collider, starts the Spriter coroutine and
 * maps the collider's tag to a tank code from 1 to 61. After a fixed wait, Spriter reads that
 * code, shows the matching sprite, hands an item id to ItemAddScene and, on a tank's first
 * appearance, advances its nation's count and bar plus a shared bar. All progress lives in fields
 * that Start loads from PlayerPrefs and Spriter writes back once it has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Needs an assigned SpriteRenderer, a Ukazat_aud object carrying an AudioSource, a Tank list of at
/// least 61 sprites, and an object in the scene tagged "lol" with an ItemAddScene component.
/// </summary>
public class TriggerTank : MonoBehaviour {
	/// <summary>
	/// Counts rare pulls, repeats included; loaded from and saved to the "RareTank" key.
	/// </summary>
	private int raretank;
	/// <summary>
	/// First-copy flags for the USA tanks (codes 52–57 and 59–61): 0 until that tank is first
	/// pulled, then 1, mirrored under a PlayerPrefs key spelled like the field.
	/// </summary>
	private int usa1;
	private int usa2;
	private int usa3;
	private int usa4;
	private int usa5;
	private int usa6;
	private int usa7;
	private int usa8;
	private int usa9;
	/// <summary>
	/// Sixteen Soviet first-copy flags, one per tank code 1–16, following the same 0/1 rule and key
	/// naming as the USA flags.
	/// </summary>
	private int uss1;
	private int uss2;
	private int uss3;
	private int uss4;
	private int uss5;
	private int uss6;
	private int uss7;
	private int uss8;
	private int uss9;
	private int uss10;
	private int uss11;
	private int uss12;
	private int uss13;
	private int uss14;
	private int uss15;
	private int uss16;
	/// <summary>
	/// British first-copy flags for tank codes 17–25.
	/// </summary>
	private int brit1;
	private int brit2;
	private int brit3;
	private int brit4;
	private int brit5;
	private int  brit6;
	private int  brit7;
	private int  brit8;
	private int  brit9;
	/// <summary>
	/// Chinese first-copy flags for tank codes 26–30.
	/// </summary>
	private int  china1;
	private int  china2;
	private int  china3;
	private int china4;
	private int china5;
	/// <summary>
	/// French first-copy flags for tank codes 31–34.
	/// </summary>
	private int fra1;
	private int fra2;
	private int fra3;
	private int fra4;
	/// <summary>
	/// German first-copy flags for tank codes 35–49.
	/// </summary>
	private int germ1;
	private int germ2;
	private int germ3;
	private int germ4;
	private int germ5;
	private int germ6;
	private int germ7;
	private int germ8;
	private int germ9;
	private int germ10;
	private int germ11;
	private int germ12;
	private int germ13;
	private int germ14;
	private int germ15;
	/// <summary>
	/// Japanese first-copy flags for tank codes 50, 51 and 58; code 58 sits outside the run the
	/// other nations use.
	/// </summary>
	private int jap1;
	private int jap2;
	private int jap3;
	/// <summary>
	/// Each nation counter grows only on a tank's first copy, so it equals the number of set flags
	/// for that nation as long as the saved values start out consistent.
	/// </summary>
	private int USACount;
	private int JAPANCount;
	private int USSRCount; //Количество советских танков
	private int BritCount; //Количество британских танков
	private int ChinCount; //Количество китайских танков
	private int GermCount; //Количество немецких 
	private int FRACount; //Количество французских танков
	/// <summary>
	/// Per-nation bar values. Each first copy adds a fixed step sized so that one nation's full set
	/// adds up to roughly 1, as the worked sums in Spriter show.
	/// </summary>
	private float USF;
	private float GERF;
	private float USAF; 
	private float FRF;
	private float CHF; 
	private float JPF; 
	private float BRF; 
	/// <summary>
	/// Shared bar across all nations: every first copy adds 0.016393444, and 61 distinct tanks ×
	/// 0.016393444 ≈ 1.0.
	/// </summary>
	private float EXPF; 
	/// <summary>
	/// Grows by 0.001 on every rare pull, repeats included, unlike the per-nation bars.
	/// </summary>
	private float rarebar;
	private int usssr;
	private int amer;
	private int chin;
	private int german;
	private int france;
	private int br;
	private int jp;
	private int exp;
	/// <summary>
	/// Tank code chosen from the collider tag in OnTriggerEnter2D and read by Spriter after its
	/// wait; it stays 0 until a tag first matches.
	/// </summary>
	private int tank;
	/// <summary>
	/// Its AudioSource is played when the reveal happens, after the wait in Spriter.
	/// </summary>
	public GameObject Ukazat_aud;
	/// <summary>
	/// Indexed by tank code minus one, so codes up to 61 need 61 sprites; the 61 passed here only
	/// sets the initial capacity and adds no elements.
	/// </summary>
	public List<Sprite> Tank = new List<Sprite>(61);
	/// <summary>
	/// Clip put onto the touching collider's own AudioSource and played the moment contact begins.
	/// </summary>
	public AudioClip hitaudio;
	AudioClip PRIZ;
	/// <summary>
	/// Total pulls including duplicates, saved under "TankCount".
	/// </summary>
	private int tank_count;
	private int sovtank;
	private int british;
	private int chinuc;
	private int francisc;
	private int germania;
	private int japan;

	/// <summary>
	/// Found by tag in Start; each reveal passes it an item id and 1, then calls Save.
	/// </summary>
	ItemAddScene Item;
	/// <summary>
	/// Its sprite is replaced with Tank[code − 1] on each reveal.
	/// </summary>
	public SpriteRenderer spriteRenderer;

	/// <summary>
	/// Loads every counter, flag and bar so that the write-back at the end of Spriter adds to saved
	/// progress instead of overwriting it. PlayerPrefs.GetInt and GetFloat return 0 for missing
	/// keys, so a fresh install starts with no tanks, all flags clear and empty bars.
	/// </summary>
	void Start()
	{
		// FindGameObjectWithTag returns null when no object has the tag, and the chained
		// GetComponent would then throw before any state is loaded.
		Item = GameObject.FindGameObjectWithTag("lol").gameObject.GetComponent<ItemAddScene>();
		spriteRenderer.GetComponent<SpriteRenderer>();
		// Ukazat_aud must have an AudioSource here; Spriter later plays that same source.
		PRIZ = Ukazat_aud.GetComponent<AudioSource>().clip;

		Debug.Log(raretank);
		raretank = PlayerPrefs.GetInt("RareTank");
		tank_count = PlayerPrefs.GetInt("TankCount");
		rarebar = PlayerPrefs.GetFloat ("Rarebar");
		//Индикаторы получения первого экземпляра
		usa1 = PlayerPrefs.GetInt("usa1"); 
		usa2 = PlayerPrefs.GetInt("usa2");
		usa3 = PlayerPrefs.GetInt("usa3");
		usa4 = PlayerPrefs.GetInt("usa4");
		usa5 = PlayerPrefs.GetInt("usa5");
		usa6 = PlayerPrefs.GetInt("usa6");
		usa7 = PlayerPrefs.GetInt("usa7");
		usa8 = PlayerPrefs.GetInt("usa8");
		usa9 = PlayerPrefs.GetInt("usa9");
		//СССР
		uss1 = PlayerPrefs.GetInt("uss1");
		uss2 = PlayerPrefs.GetInt("uss2");
		uss3 = PlayerPrefs.GetInt("uss3");
		uss4 = PlayerPrefs.GetInt("uss4");
		uss5 = PlayerPrefs.GetInt("uss5");
		uss6 = PlayerPrefs.GetInt("uss6");
		uss7 = PlayerPrefs.GetInt("uss7");
		uss8 = PlayerPrefs.GetInt("uss8");
		uss9 = PlayerPrefs.GetInt("uss9");
		uss10 = PlayerPrefs.GetInt("uss10");
		uss11 = PlayerPrefs.GetInt("uss11");
		uss12 = PlayerPrefs.GetInt("uss12");
		uss13 = PlayerPrefs.GetInt("uss13");
		uss14 = PlayerPrefs.GetInt("uss14");
		uss15 = PlayerPrefs.GetInt("uss15");
		uss16 = PlayerPrefs.GetInt("uss16");
		//Британия
		brit1 = PlayerPrefs.GetInt("brit1");
		brit2 = PlayerPrefs.GetInt("brit2");
		brit3 = PlayerPrefs.GetInt("brit3");
		brit4 = PlayerPrefs.GetInt("brit4");
		brit5 = PlayerPrefs.GetInt("brit5");
		brit6 = PlayerPrefs.GetInt("brit6");
		brit7 = PlayerPrefs.GetInt("brit7");
		brit8 = PlayerPrefs.GetInt("brit8");
		brit9 = PlayerPrefs.GetInt("brit9");
		//Китай
		china1 = PlayerPrefs.GetInt("china1");
		china2 = PlayerPrefs.GetInt("china2");
		china3 = PlayerPrefs.GetInt("china3");
		china4 = PlayerPrefs.GetInt("china4");
		china5 = PlayerPrefs.GetInt("china5");
		//Франция
		fra1 = PlayerPrefs.GetInt("fra1");
		fra2 = PlayerPrefs.GetInt("fra2");
		fra3 = PlayerPrefs.GetInt("fra3");
		fra4 = PlayerPrefs.GetInt("fra4");
		//Германия
		germ1 = PlayerPrefs.GetInt("germ1");
		germ2 = PlayerPrefs.GetInt("germ2");
		germ3 = PlayerPrefs.GetInt("germ3");
		germ4 = PlayerPrefs.GetInt("germ4");
		germ5 = PlayerPrefs.GetInt("germ5");
		germ6 = PlayerPrefs.GetInt("germ6");
		germ7 = PlayerPrefs.GetInt("germ7");
		germ8 = PlayerPrefs.GetInt("germ8");
		germ9 = PlayerPrefs.GetInt("germ9");
		germ10 = PlayerPrefs.GetInt("germ10");
		germ11 = PlayerPrefs.GetInt("germ11");
		germ12 = PlayerPrefs.GetInt("germ12");
		germ13 = PlayerPrefs.GetInt("germ13");
		germ14 = PlayerPrefs.GetInt("germ14");
		germ15 = PlayerPrefs.GetInt("germ15");
		//Япония
		jap1 = PlayerPrefs.GetInt("jap1");
		jap2 = PlayerPrefs.GetInt("jap2");
		jap3 = PlayerPrefs.GetInt("jap3");
		EXPF = PlayerPrefs.GetFloat("EXPFBar");
		//Страны
		USSRCount = PlayerPrefs.GetInt("UssrCount");
		USF = PlayerPrefs.GetFloat("USFBar");
		BRF = PlayerPrefs.GetFloat("BRFBar");
		BritCount = PlayerPrefs.GetInt("BritCount");
		GermCount =PlayerPrefs.GetInt("GermCount");
		GERF = PlayerPrefs.GetFloat("GERFBar");
		ChinCount = PlayerPrefs.GetInt("ChinaCount");
		CHF = PlayerPrefs.GetFloat("CHFBar");
		FRACount = PlayerPrefs.GetInt("FRCount");
		FRF = PlayerPrefs.GetFloat("FRFBar");
		JPF = PlayerPrefs.GetFloat("JPFBar");
		JAPANCount = PlayerPrefs.GetInt("JapanCount");
		USACount = PlayerPrefs.GetInt("USACount");
		USAF = PlayerPrefs.GetFloat("USAFBar");

	}
	/// <summary>
	/// Reveal coroutine. Each code branch changes the sprite, counts the pull, calls AddItem and
	/// Save, and on a first copy sets the flag and grows the nation count, nation bar and shared
	/// bar. The totals are then written to PlayerPrefs.
	/// </summary>
	IEnumerator Spriter()
	{
		// The 9.7 s wait lets OnTriggerEnter2D set tank after it has started this coroutine, so
		// the code read below is the one for the current contact.
		yield return new WaitForSeconds (9.7f);
		Ukazat_aud.GetComponent<AudioSource>().Play();
		// Every code branch shows sprite Tank[code − 1]. Item ids run from 48 to 108 in the order
		// the branches appear, so code 1 gives sprite 0 and item 48, while the codes near the end
		// do not follow code + 47.
		if (tank == 1) {
			spriteRenderer.sprite = Tank[0];
			tank_count++;
			Item.AddItem (48, 1);
			Item.Save ();
			// Only the first copy counts toward collection progress; later copies still add to
			// tank_count and call AddItem.
			if (uss1 == 0) 
			{
				USSRCount++;
				// Soviet step: 16 tanks × 0.0625 = 1.0 exactly.
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss1 = 1;
				// The flag is written right away, but the counts and bars reach PlayerPrefs only
				// in the write-back block after all branches.
				PlayerPrefs.SetInt("uss1", 1);
			}
		}
		if (tank == 2) {
			spriteRenderer.sprite = Tank[1];
			tank_count++;
			Item.AddItem (49,1);
			Item.Save ();
			if (uss2 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss2 = 1;
				PlayerPrefs.SetInt("uss2", 1);
			}
		}
		if (tank == 3) {
			spriteRenderer.sprite = Tank[2];
			tank_count++;
			Item.AddItem (50,1);
			Item.Save ();
			// Rare codes are 3, 7, 8, 10, 25, 26, 37, 38, 45, 48 and 53. Each pull of one of these
			// adds 1 to raretank and 0.001 to rarebar, even when it is a repeat.
			raretank++;
			rarebar += 0.001f;
			if (uss3 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss3 = 1;
				PlayerPrefs.SetInt("uss3", 1);
			}
		}
		if (tank == 4) {
			spriteRenderer.sprite = Tank[3];
			tank_count++;
			Item.AddItem (51,1);
			Item.Save ();
			if (uss4 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss4 = 1;
				PlayerPrefs.SetInt("uss4", 1);
			}
		}
		if (tank == 5) {
			spriteRenderer.sprite = Tank[4];
			tank_count++;
			Item.AddItem (52,1);
			Item.Save ();
			if (uss5 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss5 = 1;
				PlayerPrefs.SetInt("uss5", 1);
			}
		}
		if (tank == 6) {
			spriteRenderer.sprite = Tank[5];
			tank_count++;
			Item.AddItem (53,1);
			Item.Save ();
			if (uss6 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss6 = 1;
				PlayerPrefs.SetInt("uss6", 1);
			}
		}
		if (tank == 7) {
			spriteRenderer.sprite = Tank[6];
			tank_count++;
			Item.AddItem (54,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (uss7 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss7 = 1;
				PlayerPrefs.SetInt("uss7", 1);
			}
		}
		if (tank == 8) {
			spriteRenderer.sprite = Tank[7];
			tank_count++;
			Item.AddItem (55,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (uss8 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss8 = 1;
				PlayerPrefs.SetInt("uss8", 1);
			}
		}
		if (tank == 9) {
			spriteRenderer.sprite = Tank[8];
			tank_count++;
			Item.AddItem (56,1);
			Item.Save ();
			if (uss9 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss9 = 1;
				PlayerPrefs.SetInt("uss9", 1);
			}
		}
		if (tank == 10) {
			spriteRenderer.sprite = Tank[9];
			tank_count++;
			Item.AddItem (57,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (uss10 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss10 = 1;
				PlayerPrefs.SetInt("uss10", 1);
			}
		}
		if (tank == 11) {
			spriteRenderer.sprite = Tank[10];
			tank_count++;
			Item.AddItem (58,1);
			Item.Save ();
			if (uss11 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss11 = 1;
				PlayerPrefs.SetInt("uss11", 1);
			}
		}
		if (tank == 12) {
			spriteRenderer.sprite = Tank[11];
			tank_count++;
			Item.AddItem (59,1);
			Item.Save ();
			if (uss12 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss12 = 1;
				PlayerPrefs.SetInt("uss12", 1);
			}
		}
		if (tank == 13) {
			spriteRenderer.sprite = Tank[12];
			tank_count++;
			Item.AddItem (60,1);
			Item.Save ();
			if (uss13 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss13 = 1;
				PlayerPrefs.SetInt("uss13", 1);
			}
		}
		if (tank == 14) {
			spriteRenderer.sprite = Tank[13];
			tank_count++;
			Item.AddItem (61,1);
			Item.Save ();
			if (uss14 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss14 = 1;
				PlayerPrefs.SetInt("uss14", 1);
			}
		}
		if (tank == 15) {
			spriteRenderer.sprite = Tank[14];
			tank_count++;
			Item.AddItem (62,1);
			Item.Save ();
			if (uss15 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss15 = 1;
				PlayerPrefs.SetInt("uss15", 1);
			}
		}
		if (tank == 16) {
			spriteRenderer.sprite = Tank[15];
			tank_count++;
			Item.AddItem (63,1);
			Item.Save ();
			if (uss16 == 0) 
			{
				USSRCount++;
				USF += 0.0625f;
				EXPF += 0.016393444f;
				uss16 = 1;
				PlayerPrefs.SetInt("uss16", 1);
			}
		}
		//British
		if (tank == 17) {
			spriteRenderer.sprite = Tank[16];
			tank_count++;
			Item.AddItem (64,1);
			Item.Save ();
			if (brit1 == 0) 
			{
				BritCount++;
				// British step: 9 tanks × 0.12 = 1.08, so this bar ends slightly above 1.
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit1 = 1;
				PlayerPrefs.SetInt("brit1", 1);
			}
		}
		if (tank == 18) {
			spriteRenderer.sprite = Tank[17];
			tank_count++;
			Item.AddItem (65,1);
			Item.Save ();
			if (brit2 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit2 = 1;
				PlayerPrefs.SetInt("brit2", 1);
			}
		}
		if (tank == 19) {
			spriteRenderer.sprite = Tank[18];
			tank_count++;
			Item.AddItem (66,1);
			Item.Save ();
			if (brit3 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit3 = 1;
				PlayerPrefs.SetInt("brit3", 1);
			}
		}
		if (tank == 20) {
			spriteRenderer.sprite = Tank[19];
			tank_count++;
			Item.AddItem (67,1);
			Item.Save ();
			if (brit4 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit4 = 1;
				PlayerPrefs.SetInt("brit4", 1);
			}
		}
		if (tank == 21) {
			spriteRenderer.sprite = Tank[20];
			tank_count++;
			Item.AddItem (68,1);
			Item.Save ();
			if (brit5 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit5 = 1;
				PlayerPrefs.SetInt("brit5", 1);
			}
		}
		if (tank == 22) {
			spriteRenderer.sprite = Tank[21];
			tank_count++;
			Item.AddItem (69,1);
			Item.Save ();
			if (brit6 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit6 = 1;
				PlayerPrefs.SetInt("brit6", 1);
			}
		}
		if (tank == 23) {
			spriteRenderer.sprite = Tank[22];
			tank_count++;
			Item.AddItem (70,1);
			Item.Save ();
			if (brit7 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit7 = 1;
				PlayerPrefs.SetInt("brit7", 1);
			}
		}
		if (tank == 24) {
			spriteRenderer.sprite = Tank[23];
			tank_count++;
			Item.AddItem (71,1);
			Item.Save ();
			if (brit8 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit8 = 1;
				PlayerPrefs.SetInt("brit8", 1);
			}
		}
		if (tank == 25) {
			spriteRenderer.sprite = Tank[24];
			tank_count++;
			Item.AddItem (72,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (brit9 == 0) 
			{
				BritCount++;
				BRF += 0.12f;
				EXPF += 0.016393444f;
				brit9 = 1;
				PlayerPrefs.SetInt("brit9", 1);
			}
		}
		//CHINA
		if (tank == 26) {
			spriteRenderer.sprite = Tank[25];
			tank_count++;
			Item.AddItem (73,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (china1 == 0) 
			{
				// Chinese step: 5 tanks × 0.2 = 1.0.
				CHF += 0.2f;
				ChinCount++;
				EXPF += 0.016393444f;
				china1 = 1;
				PlayerPrefs.SetInt("china1", 1);
			}
		}
		if (tank == 27) {
			spriteRenderer.sprite = Tank[26];
			tank_count++;
			Item.AddItem (74,1);
			Item.Save ();
			if (china2 == 0) 
			{
				CHF += 0.2f;
				ChinCount++;
				EXPF += 0.016393444f;
				china2 = 1;
				PlayerPrefs.SetInt("china2", 1);
			}
		}
		if (tank == 28) {
			spriteRenderer.sprite = Tank[27];
			tank_count++;
			Item.AddItem (75,1);
			Item.Save ();
			if (china3 == 0) 
			{
				CHF += 0.2f;
				ChinCount++;
				EXPF += 0.016393444f;
				china3 = 1;
				PlayerPrefs.SetInt("china3", 1);
			}
		}
		if (tank == 29) {
			spriteRenderer.sprite = Tank[28];
			tank_count++;
			Item.AddItem (76,1);
			Item.Save ();
			if (china4 == 0) 
			{
				CHF += 0.2f;
				ChinCount++;
				EXPF += 0.016393444f;
				china4 = 1;
				PlayerPrefs.SetInt("china4", 1);
			}
		}
		if (tank == 30) {
			spriteRenderer.sprite = Tank[29];
			tank_count++;
			Item.AddItem (77,1);
			Item.Save ();
			if (china5 == 0) 
			{
				CHF += 0.2f;
				ChinCount++;
				EXPF += 0.016393444f;
				china5 = 1;
				PlayerPrefs.SetInt("china5", 1);
			}
		}
		//FRANCE
		if (tank == 31) {
			spriteRenderer.sprite = Tank[30];
			tank_count++;
			Item.AddItem (78,1);
			Item.Save ();
			if (fra1 == 0) 
			{
				// French step: 4 tanks × 0.25 = 1.0.
				FRF += 0.25f;
				FRACount++;
				EXPF += 0.016393444f;
				fra1 = 1;
				PlayerPrefs.SetInt("fra1", 1);
			}
		}
		if (tank == 32) {
			spriteRenderer.sprite = Tank[31];
			tank_count++;
			Item.AddItem (79,1);
			Item.Save ();
			if (fra2 == 0) 
			{
				FRF += 0.25f;
				FRACount++;
				EXPF += 0.016393444f;
				fra2 = 1;
				PlayerPrefs.SetInt("fra2", 1);
			}
		}
		if (tank == 33) {
			spriteRenderer.sprite = Tank[32];
			tank_count++;
			Item.AddItem (80,1);
			Item.Save ();
			if (fra3 == 0) 
			{
				FRF += 0.25f;
				FRACount++;
				EXPF += 0.016393444f;
				fra3 = 1;
				PlayerPrefs.SetInt("fra3", 1);
			}
		}
		if (tank == 34) {
			spriteRenderer.sprite = Tank[33];
			tank_count++;
			Item.AddItem (81,1);
			Item.Save ();
			if (fra4 == 0) 
			{
				FRF += 0.25f;
				FRACount++;
				EXPF += 0.016393444f;
				fra4 = 1;
				PlayerPrefs.SetInt("fra4", 1);
			}
		}
		//GERMANY
		if (tank == 35) {
			spriteRenderer.sprite = Tank[34];
			tank_count++;
			Item.AddItem (82,1);
			Item.Save ();
			if (germ1 == 0) 
			{
				// German step: 15 tanks × 0.067 = 1.005.
				GERF+=0.067f;
				GermCount++;
				EXPF += 0.016393444f;
				germ1 = 1;
				PlayerPrefs.SetInt("germ1", 1);
			}
		}
		if (tank == 36) {
			spriteRenderer.sprite = Tank[35];
			tank_count++;
			Item.AddItem (83,1);
			Item.Save ();
			if (germ2 == 0) 
			{
				GERF+=0.067f;
				GermCount++;
				EXPF += 0.016393444f;
				germ2 = 1;
				PlayerPrefs.SetInt("germ2", 1);
			}
		}
		if (tank == 37) {
			spriteRenderer.sprite = Tank[36];
			tank_count++;
			Item.AddItem (84,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (germ3 == 0) 
			{
				GERF+=0.067f;
				GermCount++;
				EXPF += 0.016393444f;
				germ3 = 1;
				PlayerPrefs.SetInt("germ3", 1);
			}
		}
		if (tank == 38) {
			spriteRenderer.sprite = Tank[37];
			tank_count++;
			Item.AddItem (85,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (germ4 == 0) 
			{
				GERF+=0.067f;
				GermCount++;
				EXPF += 0.016393444f;
				germ4 = 1;
				PlayerPrefs.SetInt("germ4", 1);
			}
		}
		if (tank == 39) {
			spriteRenderer.sprite = Tank[38];
			tank_count++;
			Item.AddItem (86,1);
			Item.Save ();
			if (germ5 == 0) 
			{
				GERF+=0.067f;
				GermCount++;
				EXPF += 0.016393444f;
				germ5 = 1;
				PlayerPrefs.SetInt("germ5", 1);
			}
		}
		if (tank == 40) {
			spriteRenderer.sprite = Tank[39];
			tank_count++;
			Item.AddItem (87,1);
			Item.Save ();
			if (germ6 == 0) 
			{
				GERF+=0.067f;
				GermCount++;
				EXPF += 0.016393444f;
				germ6 = 1;
				PlayerPrefs.SetInt("germ6", 1);
			}
		}
		if (tank == 41) {
			spriteRenderer.sprite = Tank[40];
			tank_count++;
			Item.AddItem (88,1);
			Item.Save ();
			if (germ7 == 0) 
			{
				GERF+=0.067f;
				GermCount++;
				EXPF += 0.016393444f;
				germ7 = 1;
				PlayerPrefs.SetInt("germ7", 1);
			}
		}
		if (tank == 42) {
			spriteRenderer.sprite = Tank[41];
			tank_count++;
			Item.AddItem (89,1);
			Item.Save ();
			if (germ8 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;
				germ8 = 1;
				PlayerPrefs.SetInt("germ8", 1);
			}
		}
		if (tank == 43) {
			spriteRenderer.sprite = Tank[42];
			tank_count++;
			Item.AddItem (90,1);
			Item.Save ();
			if (germ9 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;
				germ9 = 1;
				PlayerPrefs.SetInt("germ9", 1);
			}
		}
		if (tank == 44) {
			spriteRenderer.sprite = Tank[43];
			tank_count++;
			Item.AddItem (91,1);
			Item.Save ();
			if (germ10 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;
				germ10 = 1;
				PlayerPrefs.SetInt("germ10", 1);
			}
		}
		if (tank == 45) {
			spriteRenderer.sprite = Tank[44];
			tank_count++;
			Item.AddItem (92,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (germ11 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;
				germ11 = 1;
				PlayerPrefs.SetInt("germ11", 1);
			}
		}
		if (tank == 46) {
			spriteRenderer.sprite = Tank[45];
			tank_count++;
			Item.AddItem (93,1);
			Item.Save ();
			if (germ12 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;
				germ12 = 1;
				PlayerPrefs.SetInt("germ12", 1);
			}
		}
		if (tank == 47) {
			spriteRenderer.sprite = Tank[46];
			tank_count++;
			Item.AddItem (94,1);
			Item.Save ();
			if (germ13 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;
				germ13 = 1;
				PlayerPrefs.SetInt("germ13", 1);
			}
		}
		if (tank == 48) {
			spriteRenderer.sprite = Tank[47];
			tank_count++;
			Item.AddItem (95,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (germ14 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;
				germ14 = 1;
				PlayerPrefs.SetInt("germ14", 1);
			}
		}
		if (tank == 49) {
			spriteRenderer.sprite = Tank[48];
			tank_count++;
			Item.AddItem (96,1);
			Item.Save ();
			if (germ15 == 0) 
			{
				GERF+=0.067f;

				GermCount++;
				EXPF += 0.016393444f;	
				// The increment runs only when the flag is 0, so it stores 1, the same value the
				// other branches write directly.
				germ15++;
				PlayerPrefs.SetInt("germ15", germ15);
			}
		}
		//JAPAN
		if (tank == 50) {
			spriteRenderer.sprite = Tank[49];
			tank_count++;
			Item.AddItem (97,1);
			Item.Save ();
			if (jap1 == 0) 
			{
				// Japanese step: 3 tanks × 0.34 = 1.02.
				JPF += 0.34f; 
				JAPANCount++;
				EXPF += 0.016393444f;
				jap1++;
				PlayerPrefs.SetInt("jap1", jap1);
			}
		}
		if (tank == 51) {
			spriteRenderer.sprite = Tank[50];
			tank_count++;
			Item.AddItem (98,1);
			Item.Save ();
			if (jap2 == 0) 
			{
				JPF += 0.34f; 
				JAPANCount++;
				EXPF += 0.016393444f;
				jap2++;
				PlayerPrefs.SetInt("jap2", jap2);
			}
		}
		// Code 58 still shows sprite Tank[57], but its item id is 99 because ids follow branch
		// order.
		if (tank == 58) {
			spriteRenderer.sprite = Tank[57];
			tank_count++;
			Item.AddItem (99,1);
			Item.Save ();
			if (jap3 == 0) 
			{
				JPF += 0.34f; 
				JAPANCount++;
				EXPF += 0.016393444f;
				jap3++;
				PlayerPrefs.SetInt("jap3", jap3);
			}
		}
		//USA
		if (tank == 52) {
			spriteRenderer.sprite = Tank[51];
			tank_count++;
			Item.AddItem (100,1);
			Item.Save ();
			if (usa1 == 0)
			{
				// USA step: 9 tanks × 0.12 = 1.08.
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa1++;
				PlayerPrefs.SetInt("usa1", usa1);
			}
		}
		if (tank == 53) {
			spriteRenderer.sprite = Tank[52];
			tank_count++;
			Item.AddItem (101,1);
			Item.Save ();
			raretank++;
			rarebar += 0.001f;
			if (usa2 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa2++;
				PlayerPrefs.SetInt("usa2", usa2);
			}
		}
		if (tank == 54) {
			spriteRenderer.sprite = Tank[53];
			tank_count++;
			Item.AddItem (102,1);
			Item.Save ();
			if (usa3 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa3++;
				PlayerPrefs.SetInt("usa3", usa3);
			}
		}
		if (tank == 55) {
			spriteRenderer.sprite = Tank[54];
			tank_count++;
			Item.AddItem (103,1);
			Item.Save ();
			if (usa4 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa4++;
				PlayerPrefs.SetInt("usa4", usa4);
			}
		}
		if (tank == 56) {
			spriteRenderer.sprite = Tank[55];
			tank_count++;
			Item.AddItem (104,1);
			Item.Save ();
			if (usa5 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa5++;
				PlayerPrefs.SetInt("usa5", usa5);
			}
		}
		if (tank == 57) {
			spriteRenderer.sprite = Tank[56];
			tank_count++;
			Item.AddItem (105,1);
			Item.Save ();
			if (usa6 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa6++;
				PlayerPrefs.SetInt("usa6", usa6);
			}
		}
		// Code 59 is the first USA code after the Japanese 58, so it shows Tank[58] and gives item
		// 106.
		if (tank == 59) {
			spriteRenderer.sprite = Tank[58];
			tank_count++;
			Item.AddItem (106,1);
			Item.Save ();
			if (usa7 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa7++;
				PlayerPrefs.SetInt("usa7", usa7);
			}
		}
		if (tank == 60) {
			spriteRenderer.sprite = Tank[59];
			tank_count++;
			Item.AddItem (107,1);
			Item.Save ();
			if (usa8 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa8++;
				PlayerPrefs.SetInt("usa8", usa8);
			}
		}
		if (tank == 61) {
			spriteRenderer.sprite = Tank[60];
			// Here AddItem comes before tank_count++, which changes nothing because the counter is
			// only written to PlayerPrefs afterwards.
			Item.AddItem (108,1);
			Item.Save ();
			tank_count++;
			if (usa9 == 0)
			{
				USAF += 0.12f;
				USACount++;
				EXPF += 0.016393444f;
				usa9++;
				PlayerPrefs.SetInt("usa9", usa9);
			}
		}
		// Writes back every total on each run, even when tank matched no branch; the values then
		// are the ones Start loaded, so nothing changes.
		PlayerPrefs.SetInt("USACount", USACount);
		PlayerPrefs.SetFloat("USAFBar", USAF); 
		PlayerPrefs.SetInt("RareTank", raretank);
		PlayerPrefs.SetInt("TankCount", tank_count);
		PlayerPrefs.SetFloat("EXPFBar", EXPF);
		PlayerPrefs.SetInt("UssrCount", USSRCount);
		PlayerPrefs.SetFloat("USFBar", USF);
		PlayerPrefs.SetFloat("BRFBar", BRF);  
		PlayerPrefs.SetInt("BritCount", BritCount);
		PlayerPrefs.SetInt("ChinaCount", ChinCount);
		PlayerPrefs.SetFloat("CHFBar", CHF);
		PlayerPrefs.SetInt("FRCount", FRACount);
		PlayerPrefs.SetFloat("FRFBar", FRF);
		PlayerPrefs.SetInt("JapanCount", JAPANCount);
		PlayerPrefs.SetFloat("JPFBar", JPF);
		PlayerPrefs.SetInt("GermCount", GermCount);
		PlayerPrefs.SetFloat("GERFBar", GERF);
		PlayerPrefs.SetFloat("Rarebar", rarebar);
		// Stops every coroutine on this component, including any Spriter started by a later
		// contact that is still in its wait. Overlapping contacts therefore produce a single
		// reveal, using the most recently set code.
		StopAllCoroutines();
	}
	/// <summary>
	/// Runs on each 2D trigger contact. It starts the delayed reveal, plays the hit clip on the
	/// other collider and picks the tank code from that collider's tag.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D other)
	{ 
		// Starting the coroutine before tank is assigned works only because Spriter waits before
		// it reads the field.
		StartCoroutine (Spriter ());
		Debug.Log("Corut");
		// The touching object needs an AudioSource; its clip is replaced with hitaudio before it
		// plays.
		other.GetComponent<AudioSource>().clip = hitaudio;
		other.GetComponent<AudioSource>().Play();
		// Each check compares the whole tag, so at most one matches. If none does, tank keeps the
		// code from the previous contact (0 at first), and that is what Spriter handles.
		if (other.tag == "3485m") 
		{
			tank = 1;
		}
		if (other.tag == "church") 
		{
			tank = 2;
		}
		if (other.tag == "is-2") 
		{
			tank = 3;
		}
		if (other.tag == "is-6") 
		{
			tank = 4;
		}
		if (other.tag == "isu") 
		{
			tank = 5;
		}
		if (other.tag == "is-3") 
		{
			tank = 6;
		}
		if (other.tag == "kv-5") 
		{
			tank = 7;
		}
		if (other.tag == "kv220") 
		{
			tank = 8;
		}
		if (other.tag == "mat4") 
		{
			tank = 9;
		}
		if (other.tag == "rudy") 
		{
			tank = 10;
		}
		if (other.tag == "su100y") 
		{
			tank = 11;
		}
		if (other.tag == "su12244") 
		{
			tank = 12;
		}
		if (other.tag == "t-54") 
		{
			tank = 13;
		}
		if (other.tag == "t28") 
		{
			tank = 14;
		}
		if (other.tag == "t127") 
		{
			tank = 15;
		}
		if (other.tag == "val") {
			tank = 16;
		}
		//British
		if (other.tag == "a45") {
			tank = 17;
		}
		if (other.tag == "ac1") {
			tank = 18;
		}
		if (other.tag == "at15a") {
			tank = 19;
		}
		if (other.tag == "crom") {
			tank = 20;
		}
		if (other.tag == "ex") {
			tank = 21;
		}
		if (other.tag == "fv4202") {
			tank = 22;
		}
		if (other.tag == "lmk") {
			tank = 23;
		}
		if (other.tag == "matbp") {
			tank = 24;
		}
		if (other.tag == "tog2") {
			tank = 25;
		}
		//Китай
		if (other.tag == "wz111") 
		{
			tank = 26;
		}
		if (other.tag == "type64") {
			tank = 27;
		}
		if (other.tag == "t343") {
			tank = 28;
		}
		// This tag is the literal text "112" and is compared as a string like the rest.
		if (other.tag == "112") {
			tank = 29;
		}
		if (other.tag == "59pat") {
			tank = 30;
		}
		//Франция
		if (other.tag == "amx1357") {
			tank = 31;
		}
		if (other.tag == "cdc") {
			tank = 32;
		}
		if (other.tag == "fcm") {
			tank = 33;
		}
		if (other.tag == "m4a1") {
			tank = 34;
		}
		//Германия
		if (other.tag == "b2740") {
			tank = 35;
		}
		if (other.tag == "dm") {
			tank = 36;
		}
		if (other.tag == "jt") {
			tank = 37;
		}
		if (other.tag == "kanon") {
			tank = 38;
		}
		if (other.tag == "krupp") {
			tank = 39;
		}
		if (other.tag == "lowe") {
			tank = 40;
		}
		if (other.tag == "m4190gf") {
			tank = 41;
		}
		if (other.tag == "mutz") {
			tank = 42;
		}
		if (other.tag == "panth") {
			tank = 43;
		}
		if (other.tag == "pz3k") {
			tank = 44;
		}
		if (other.tag == "pz4") {
			tank = 45;
		}
		if (other.tag == "s35") {
			tank = 46;
		}
		if (other.tag == "t25") {
			tank = 47;
		}
		if (other.tag == "turan3") {
			tank = 48;
		}
		if (other.tag == "vk4203") {
			tank = 49;
		}
		//Япония
		if (other.tag == "chin") {
			tank = 50;
		}
		if (other.tag == "ht6") {
			tank = 51;
		}
		if (other.tag == "sta2") {
			tank = 58;
		}
		//США
		if (other.tag == "m22") {
			tank = 52;
		}
		if (other.tag == "m4a2") {
			tank = 53;
		}
		if (other.tag == "patton") {
			tank = 54;
		}
		if (other.tag == "ram2") {
			tank = 55;
		}
		if (other.tag == "sp") {
			tank = 56;
		}
		if (other.tag == "scorp") {
			tank = 57;
		}
		if (other.tag == "t2lt") {
			tank = 59;
		}
		if (other.tag == "t14") {
			tank = 60;
		}
		// "t34" gives USA code 61, separate from "3485m", which gives Soviet code 1.
		if (other.tag == "t34") {
			tank = 61;
		}
	}
}
