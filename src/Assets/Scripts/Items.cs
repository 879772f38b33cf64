using UnityEngine;

namespace Inventory
{
    [System.Serializable]
    public class Items
    {
        public int _IdItem; //Id предмета
        public Sprite _TextureObject; //текстура предмета
        public int _Value; //цена продажи одного предмета
    }
}
