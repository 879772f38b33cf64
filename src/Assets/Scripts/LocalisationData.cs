/*
 * Applies one language to the loaded UI. It matches each active Text's GameObject name against the
 * top-level keys of the JSON asset and takes that key's value for the language tag.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalisationData
{
    private LocalisationManager localisation;

    public LocalisationData(LocalisationManager localisation)
    {
        this.localisation = localisation;
    }

    public void ChangeLanguage(string languageTag)
    {
        JObject localisationFile = JObject.Parse(localisation.localisationFile.text);

        Text[] texts = GameObject.FindObjectsOfType<Text>();

        for (int i = 0; i < texts.Length; i++)
        {
            foreach (KeyValuePair<string, JToken> localisationDataPair in localisationFile)
            {
                // A Text whose name matches no key keeps its current text.
                if (texts[i].name == localisationDataPair.Key)
                {

                    texts[i].text = (string)localisationFile[localisationDataPair.Key][languageTag];
                }
            }

        }
    }
}
