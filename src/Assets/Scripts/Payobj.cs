/*
 * Runs a panel that takes a quantity of the item chosen through the ID and Count player
 * preferences and shows its price. On Pay, it removes that quantity from PageScript's list and
 * icons and credits the price to the balance preference. dropOn fills and opens the panel,
 * UpdateCount clamps the field, and UpdatePay refreshes the price line. Pay always ends by saving
 * the inventory and closing the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
public class Payobj : MonoBehaviour
{
    public int moneys;
    public Text moneyText, payText;
    public GameObject dropPanel;
    public Image img;
    public InputField inp;
    public Inventory.PageScript pages;
    public Inventory.ItemDataBaseScript Inventorys;
    public bool OpenIs = false;
    void Start()
    {
        SetMoney();
        dropPanel.SetActive(false);
    }   
    public void UpdateCount()
    {
       // Clamps the typed quantity between 1 and the owned Count. Text that fails to parse leaves
       // count at 0 and so becomes 1, and a value above the limit is replaced by the limit.
       if (!string.IsNullOrEmpty(inp.textComponent.text))
        {
            int.TryParse(inp.textComponent.text, out int count);
            if (count > PlayerPrefs.GetInt("Count"))
            {
                inp.text = PlayerPrefs.GetInt("Count").ToString();
            }
            if (count < 1)
            {
                count = 1;
                inp.text = count.ToString();
            }
        }
    }
    void Update()
    {
        if (!string.IsNullOrEmpty(inp.textComponent.text))
        {  
                UpdatePay();
        }
    }
    public void EditCount()
    {
        if (!string.IsNullOrEmpty(inp.textComponent.text))
        {
            UpdateCount();
            UpdatePay();
        }
    }
    public void UpdateMoney(int moneyPlusOrMin)
    {
        // A negative argument lowers the balance; the new value is stored before the label is
        // redrawn.
        moneys = moneys+moneyPlusOrMin;
        PlayerPrefs.SetInt("balance", moneys);
        SetMoney();
    }
    string conversionFunction(int number)
    {
        // With a comma-grouping culture, group separators become spaces: 1234567 gives 1 234 567,
        // and 0 still gives 0.
        string temp = number.ToString("#,###,##0");
        temp = temp.Replace(",", " ");
        return temp;
    }
    public void SetMoney()
    {
        moneys = PlayerPrefs.GetInt("balance");
        moneyText.text = conversionFunction(moneys);
    }
    public void UpdatePay()
    {
        // Every database entry matching ID rewrites the text, so the last match wins and no match
        // leaves it unchanged. Example: a value of 12 and a quantity of 3 show x12 = 36.
        int.TryParse(inp.textComponent.text, out int count);
        for (int i = 0; i <= Inventorys._ItemsDatabase._ItemBase.Count - 1; i++)
        {
            if (Inventorys._ItemsDatabase._ItemBase[i]._IdItem == PlayerPrefs.GetInt("ID"))
            {
               payText.text = "x" + Inventorys._ItemsDatabase._ItemBase[i]._Value+" = "+(count * Inventorys._ItemsDatabase._ItemBase[i]._Value);
            }
        }
    }
    public void Pay()
    {
        int count = int.Parse(inp.textComponent.text);
        ItemAddParam itemAddParam = pages.ItemsAdd.Find(s => s._Ids == PlayerPrefs.GetInt("ID"));
        // A quantity above the owned amount changes nothing, yet the inventory is still saved and
        // the panel closed.
        if (count <= PlayerPrefs.GetInt("Count"))
        {
            #region Покупка предмета
            for (int i = 0; i <= Inventorys._ItemsDatabase._ItemBase.Count - 1; i++)
            {
                if (Inventorys._ItemsDatabase._ItemBase[i]._IdItem == PlayerPrefs.GetInt("ID"))
                {
                    int cost = (int.Parse(inp.textComponent.text) * Inventorys._ItemsDatabase._ItemBase[i]._Value);

                    // Credits the price: a value of 12 and a quantity of 3 raise a balance of 100
                    // to 136.
                    UpdateMoney(cost);
                    Debug.Log(cost);
                }
            }
            #endregion
            itemAddParam.AddCount(-int.Parse(inp.textComponent.text));
            ItemOnPage obj = pages._Pages._IconsOnPage.Find(r => r._IdIcons == PlayerPrefs.GetInt("ID"));

            obj._ObjIcons.gameObject.GetComponent<Inventory.Item>().AddCount(-int.Parse(inp.textComponent.text));
           
            // An entry that is used up loses its icon and is removed from both parallel lists.
            if (itemAddParam._Counts<= 0)
            {
                Destroy(obj._ObjIcons.gameObject);
                pages._Pages._IconsOnPage.Remove(obj);
                pages.ItemsAdd.Remove(itemAddParam);
            }
           
        }
        pages.SaveInventory();
        Cancel();
    }
    public void dropOn()
    {
        for (int i = 0; i <= Inventorys._ItemsDatabase._ItemBase.Count - 1; i++)
        {
            if (Inventorys._ItemsDatabase._ItemBase[i]._IdItem == PlayerPrefs.GetInt("ID"))
            {
                img.sprite = Inventorys._ItemsDatabase._ItemBase[i]._TextureObject;
            }
        }
        dropPanel.SetActive(true);
        // The field starts at the full owned amount and is then clamped and priced.
        inp.text = PlayerPrefs.GetInt("Count").ToString() ;
        OpenIs = true;
        UpdateCount();
        UpdatePay();
    }
    public void Cancel()
    {
        OpenIs = false;
        dropPanel.SetActive(false);
    }
}
