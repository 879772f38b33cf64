/*
 * Keeps a merged list of item ids and counts for one save slot, stored as JSON at
 * persistentDataPath/NumberSaveFile.gd. Start folds any existing file into Adds and rewrites it.
 * AddItem merges by id, and Save overwrites the file with the whole list. OnTrigger calls AddItem
 * and then Save for each prize it awards.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Newtonsoft.Json;
[System.Serializable]
public class ItemAddParam
{
    public int _Ids;
    public int _Counts;
    public int _TagCountrys; //тот же клан, что и в ItemBase
    public ItemAddParam(int ids, int Counts)
    {
        _Ids = ids;
        _Counts = Counts;
    }

    public void AddCount(int count)
    {
        _Counts += count;
    }
}




public class ItemAddScene : MonoBehaviour
{
    public int NumberAllFile;
    public int NumberSaveFile;
    public List<ItemAddParam> Adds = new List<ItemAddParam>();

    void Update()
    {

    }
    void Start()
    {
        List<ItemAddParam> save = new List<ItemAddParam>();
        if (File.Exists(Application.persistentDataPath + "/" + NumberSaveFile + ".gd"))
        { //Если на устройстве файл есть
            StreamReader stream = new StreamReader(File.Open(Application.persistentDataPath + "/" + NumberSaveFile + ".gd", FileMode.Open)); // Загружаем его
            save = JsonConvert.DeserializeObject<List<ItemAddParam>>(stream.ReadToEnd()); // Загружаем

            for (int i = 0; i < save.Count; i++)
            {
                AddItem(save[i]._Ids, save[i]._Counts);
            }

            // Closing the stream releases the handle opened by File.Open before the file is
            // deleted.
            stream.Close();
            Debug.Log("Saved : " + Application.persistentDataPath + "/" + NumberSaveFile + ".gd");
            File.Delete(Application.persistentDataPath + "/" + NumberSaveFile + ".gd");
            Save(); // what was merged stays on the device until the next prize or the hangar takes it
        }

    }


    public void Save()
    {
        // File.Create truncates any existing file, so each Save replaces the slot with the full
        // current list rather than appending to it.
        StreamWriter stream = new StreamWriter(File.Create(Application.persistentDataPath + "/" + NumberSaveFile + ".gd"));
        Debug.Log("Saved : " + Application.persistentDataPath + "/" + NumberSaveFile + ".gd");
        stream.Write(JsonConvert.SerializeObject(Adds));
        stream.Close();
    }

    public void Load()
    {
        List<ItemAddParam> save = new List<ItemAddParam>();
        //Для всех файлов
        for (int a = 0; a < 4; a++)
        {
            // Reads slots 0 to 3 and skips missing files. Every entry is merged into this Adds
            // list, which is not cleared first.
            if (File.Exists(Application.persistentDataPath + "/" + a + ".gd"))
            {
                StreamReader stream = new StreamReader(File.Open(Application.persistentDataPath + "/" + a + ".gd", FileMode.Open));


                save = JsonConvert.DeserializeObject<List<ItemAddParam>>(stream.ReadToEnd()); //загружаем данные из файла

                for (int i = 0; i < save.Count; i++)
                {
                    AddItem(save[i]._Ids, save[i]._Counts);
                }

                stream.Close();
                Debug.Log("Saved : " + Application.persistentDataPath + "/" + a + ".gd");

            }
        }
    }

    public void AddItem(int Id, int Count) //Добавляем информацюю о предмете
    {
        // Example: with Adds holding {id 2, count 1}, AddItem(2, 1) raises it to count 2, while
        // AddItem(5, 3) appends {5, 3}. List.Find returns the first match, or null.
        ItemAddParam existing = Adds.Find(r => r._Ids == Id);
        if (existing != null)
        {
            existing.AddCount(Count);
        }
        else
        {
            Adds.Add(new ItemAddParam(Id, Count));
        }
    }
}
