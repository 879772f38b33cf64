/*
 * Displays one inventory slot. On Awake it looks up its sprite by _Id in the ItemDataBaseScript on
 * the object tagged Inventory. A count badge is shown only when _Count exceeds 1. Pays stores the
 * id and count in PlayerPrefs and then calls dropOn on the Payobj of the object tagged Pages.
 */
using UnityEngine;
using UnityEngine.UI;
using Inventory;

namespace Inventory
{
    public class Item : MonoBehaviour
    {
        public int _Id; //Id  of object
        public Image _ImageTexture; //Object Texture
        public int _Count = 1; //Count of Objects
        public Text _CountText;
        public GameObject _CounterObject;
        public int _TagCountry; //Тэг страны
        public void Awake()
        {
            SetTexture();
        }
        void Update()
        {
            // Every Item in the scene reacts, so one F press raises each slot's count by 1 and
            // refreshes its badge.
            if (Input.GetKeyDown(KeyCode.F))
            {
                AddCount(1);
            }
        }

        public void SetTexture() //get texture from databases
        {
            ItemDataBaseScript itemBase = GameObject.FindGameObjectWithTag("Inventory").gameObject.GetComponent<ItemDataBaseScript>();
            for (int i = 0; i <= itemBase._ItemsDatabase._ItemBase.Count - 1; i++)
            {
                // With no match, the sprite and badge stay as set in the scene; with duplicate
                // ids, the last matching entry wins.
                if (itemBase._ItemsDatabase._ItemBase[i]._IdItem == _Id)
                {
                    _ImageTexture.sprite = itemBase._ItemsDatabase._ItemBase[i]._TextureObject;

                    SetParam();
                }
            }
        }


        public void Pays()
        {
            PlayerPrefs.SetInt("ID", _Id);
            PlayerPrefs.SetInt("Count", _Count);

            GameObject.FindGameObjectWithTag("Pages").gameObject.GetComponent<Payobj>().dropOn();


        }

        public void SetParam() //set obj param for scene 
        {
            if (_CounterObject != null)
            {
                if (_Count > 1)
                {
                    _CounterObject.SetActive(true);
                    _CountText.text = _Count.ToString();
                }
                else
                {
                    _CounterObject.SetActive(false);
                }
            }
        }

        public void AddCount(int add)
        {
            _Count += add;
            SetParam();

        }

        public int GetCount(int s)
        {
            return _Count;

        }

        public void SetCountObj(int counts)
        {
            // Unlike AddCount, this does not call SetParam, so the badge keeps showing the old
            // count until something refreshes it.
            _Count = counts;
        }
    }
}
