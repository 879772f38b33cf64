using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Inventory
{
    [System.Serializable]
    public class ItemDataBase
    {
        public List<Items> _ItemBase = new List<Items>(); //Вся База
    }
    [System.Serializable]
    public class ItemTags
    {
        public string _Nametag; //Имя тэга
        public Sprite _SpriteTag; //текстура тэга
        public List<Items> _ItemBase = new List<Items>(); //та же база, но отсортированная
    }

    /// <summary>
    /// Holds one serializable database, so its item list can be edited in the Inspector.
    /// </summary>
    public class ItemDataBaseScript : MonoBehaviour
    {
        public ItemDataBase _ItemsDatabase;
    }
}
