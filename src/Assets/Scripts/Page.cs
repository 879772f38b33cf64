/*
 * Serializable data holders: ItemOnPage pairs an icon object with its item id, and Page holds a
 * list of them.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public struct ItemOnPage
{
    public GameObject _ObjIcons;
    public int _IdIcons;

    public ItemOnPage(GameObject _obj, int ids)
    {
        _ObjIcons = _obj;
        _IdIcons = ids;
    }
}

[System.Serializable]
public class Page
{
    public List<ItemOnPage> _IconsOnPage = new List<ItemOnPage>();
}
