/*
 * Keeps a page of item icons in step with a saved list of id and count entries. ItemsAdd is the
 * data that gets saved, and _Pages._IconsOnPage holds one spawned icon per entry in the same
 * order, so one index picks both an entry and its icon. LoadInventory rebuilds the page from a
 * binary save, merges up to four numbered JSON files, trims the summed count back to
 * _MaxVechicleCount when it can, and deletes every file it read. _VechicleCount holds that sum and
 * is mirrored to the TankCount preference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;


namespace Inventory
{
    public class PageScript : MonoBehaviour
    {
        public Text _VechicleText;
        public int NumberAllFile;
        /// <summary>
        /// Cap on the summed counts; a load that goes past it takes the excess from one randomly
        /// picked entry.
        /// </summary>
        [SerializeField]
        public int _MaxVechicleCount;
        public GameObject _PageTransfo;
        public GameObject _IconsObj;
        public GameObject RectScroll;
        public GameObject ContentSize;
        public Page _Pages;
        private int _VechicleCount;
        public ItemDataBaseScript Inventorys;
        /// <summary>
        /// Serialized by SaveInventory; AddItemOnPage merges by id, so it never adds a second entry
        /// for an id already present.
        /// </summary>
        public List<ItemAddParam> ItemsAdd = new List<ItemAddParam>();

        /// <summary>
        /// Lets the binary save resolve only the item list, a single entry or an entry array; any
        /// other or unresolvable type name throws SerializationException and ends Deserialize.
        /// </summary>
        private sealed class SaveFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && (type == typeof(List<ItemAddParam>) || type == typeof(ItemAddParam) || type == typeof(ItemAddParam[])))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in save file: " + typeName);
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            // Loading deletes the files it reads, so this save writes the merged list back to
            // savedGames.gd; without it the merged items would live only in memory until the next
            // save.
            LoadInventory();
            Debug.Log("Load");
            SaveInventory();
            Debug.Log("SAVE_Inv");
        }
        public void SaveInventory()
        {
            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            FileStream file = File.Create(Application.persistentDataPath + "/savedGames.gd");

            bf.Serialize(file, ItemsAdd);
            file.Close();
        }
        public void LoadInventory()
        {
            List<ItemAddParam> _pageInventory = new List<ItemAddParam>();
            if (File.Exists(Application.persistentDataPath + "/savedGames.gd"))
            {
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new SaveFileBinder();
                using FileStream file = File.Open(Application.persistentDataPath + "/savedGames.gd", FileMode.Open);

                // Old icons are destroyed and the sum is reset before the saved list replaces
                // ItemsAdd, so loading twice does not double the page.
                foreach (ItemOnPage icon in _Pages._IconsOnPage)
                {
                    Destroy(icon._ObjIcons);
                }
                _Pages._IconsOnPage.Clear();
                _VechicleCount = 0;
                ItemsAdd = (List<ItemAddParam>)bf.Deserialize(file);
                // LoadObject appends icons in list order, which keeps icon i matched to entry i.
                for (int i = 0; i < ItemsAdd.Count; i++)
                {
                    LoadObject(_IconsObj, ItemsAdd[i]._Ids, ItemsAdd[i]._Counts,ItemsAdd[i]._TagCountrys);
                    PlayerPrefs.SetInt("TankCount", _VechicleCount);
                }

                print("OK!");
                int count = PlayerPrefs.GetInt("TankCount");
                // Only one random entry is trimmed, and only if it holds more than the excess.
                // Example: max 100 and sum 130 give an excess of 30; an entry of 45 drops to 15
                // and the sum to 100, while an entry of 20 changes nothing.
                if (count > _MaxVechicleCount)
                {
                    int countremove = count - _MaxVechicleCount;
                    int rnd = UnityEngine.Random.Range(0, ItemsAdd.Count);
                    print("rnd = " + rnd);
                    print("ItemsAdd.Count = " + ItemsAdd.Count);
                    if (ItemsAdd[rnd]._Counts > countremove)
                    {
                        ItemsAdd[rnd].AddCount(-countremove);
                        _Pages._IconsOnPage[rnd]._ObjIcons.gameObject.GetComponent<Item>().AddCount(-countremove);
                        _VechicleCount -= countremove;
                    }
                }
                file.Close();
                File.Delete(Application.persistentDataPath + "/savedGames.gd");
            }
            // Also runs when no binary save exists, so TankCount matches the sum before the JSON
            // files are merged.
            PlayerPrefs.SetInt("TankCount", _VechicleCount);

            for (int countFile = 0; countFile < 4; countFile++)
            {
                if (File.Exists(Application.persistentDataPath + "/" + countFile + ".gd"))
                {
                    using StreamReader stream = new StreamReader(File.Open(Application.persistentDataPath + "/" + countFile + ".gd", FileMode.Open));

                    // Entries go through AddItemOnPage, so a known id only has its count raised;
                    // the tag country is not carried over.
                    _pageInventory = JsonConvert.DeserializeObject<List<ItemAddParam>>(stream.ReadToEnd());
                    for (int i = 0; i < _pageInventory.Count; i++)
                    {
                        AddItemOnPage(_IconsObj, _pageInventory[i]._Ids, _pageInventory[i]._Counts);
                        PlayerPrefs.SetInt("TankCount", _VechicleCount);
                    }

                    int count = PlayerPrefs.GetInt("TankCount");
                    if (count > _MaxVechicleCount)
                    {
                        int countremove = count - _MaxVechicleCount;
                        // Same trim as above, drawing the index from ItemsAdd as it stands after
                        // this file's merge.
                        int rnd = UnityEngine.Random.Range(0, ItemsAdd.Count);

                        if (ItemsAdd[rnd]._Counts > countremove)
                        {
                            ItemsAdd[rnd].AddCount(-countremove);
                            _Pages._IconsOnPage[rnd]._ObjIcons.gameObject.GetComponent<Item>().AddCount(-countremove);
                            _VechicleCount -= countremove;
                        }
                    }
                    stream.Close();
                    Debug.Log("Saved : " + Application.persistentDataPath + "/" + countFile + ".gd");
                    File.Delete(Application.persistentDataPath + "/" + countFile + ".gd");
                }
            }
        }



        // Update is called once per frame
        void Update()
        {
            // A adds a random item with an id from 1 to one below the database size and a count
            // from 1 to 107.
            if (Input.GetKeyDown(KeyCode.A))
            {
                AddItemOnPage(_IconsObj,UnityEngine.Random.Range(1, Inventorys._ItemsDatabase._ItemBase.Count),UnityEngine.Random.Range(1,108));
            }
            if (Input.GetKeyDown(KeyCode.Y))
            {
                SaveInventory();
                Debug.Log("Save");
            }
            if (Input.GetKeyDown(KeyCode.U))
            {
                LoadInventory();
            }
            if (Input.GetKeyDown(KeyCode.H))
            {
                Debug.Log("Saved : "+Application.persistentDataPath + "/savedGames.gd");
            }
        }

        /// <summary>
        /// Spawns the icon for an entry already in ItemsAdd and adds its count to the sum; with
        /// three icons present, the new one is named Tank4.
        /// </summary>
        private void LoadObject(GameObject obj, int ids, int count,int tagCountry)
        {
            var item = Instantiate(obj,this.transform.position,this.transform.rotation);
            item.name = "Tank" + (_Pages._IconsOnPage.Count + 1);
            item.GetComponent<Item>()._TagCountry = tagCountry;
            item.GetComponent<Item>()._Id = ids;
            item.GetComponent<Item>().SetCountObj(count);     
            item.GetComponent<Item>().SetTexture();
            item.transform.SetParent(_PageTransfo.transform);
            _Pages._IconsOnPage.Add(new ItemOnPage(item, ids));
            _VechicleCount += count;
        }
        /// <summary>
        /// An existing entry and its icon both grow by count; otherwise a new icon and entry are
        /// appended together. Example: adding 3 to id 5 where it holds 2 leaves both at 5.
        /// </summary>
        public void AddItemOnPage(GameObject icon, int Id, int count)
        {
            ItemAddParam itemOn = ItemsAdd.Find(s => s._Ids == Id);
            ItemOnPage itemOnPage = _Pages._IconsOnPage.Find(r => r._IdIcons == Id);
            _VechicleCount += count;
            if (itemOn != null)
            {
                // Assumes the icon with this id exists whenever the entry does, which the paired
                // appends below keep true.
                itemOnPage._ObjIcons.gameObject.GetComponent<Item>().AddCount(count);
                itemOn.AddCount(count);
            }
            else
            {
                var item = Instantiate(icon, this.transform.position, this.transform.rotation);
                item.name = "Tank" + (_Pages._IconsOnPage.Count + 1);
                item.GetComponent<Item>()._Id = Id;
                item.GetComponent<Item>()._Count = count;

                item.GetComponent<Item>().SetTexture();
                item.transform.SetParent(_PageTransfo.transform);

                _Pages._IconsOnPage.Add(new ItemOnPage(item, Id));
                ItemsAdd.Add(new ItemAddParam(Id, count));
            }
        }

    }
}
