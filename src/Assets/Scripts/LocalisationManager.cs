/*
 * Keeps one persistent manager that holds the active language tag and stores its numeric id in
 * PlayerPrefs under Language. It reapplies translations through LocalisationData at startup and
 * after each scene load. Callers set ActiveLanguageTag, then call ChangeLanguageToActive to save
 * the choice and reload scene 1.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LocalisationManager : MonoBehaviour
{
    public TextAsset localisationFile;
    private LocalisationData localisationData;
    public string ActiveLanguageTag { get; set; }

    void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
        // The object is marked persistent first. If another instance already exists, this copy
        // destroys itself, so the first one is the one that survives scene changes.
        if (GameObject.FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(this.transform.gameObject);
            return;
        }

        localisationData = new LocalisationData(this);
        ActiveLanguageTag = GetLanguageByID(PlayerPrefs.GetInt("Language"));
        localisationData.ChangeLanguage(ActiveLanguageTag);
    }

    private string GetLanguageByID(int languageID)
    {
        switch (languageID)
        {
            case 0:
                return "en_EN";
            case 1:
                return "ru_RU";
            case 2:
                return "ua_UA";
            // Unknown ids fall back to English, so a stored 7 loads as en_EN and is later saved
            // back as 0.
            default:
                return "en_EN";
        }
    }

    private int GetActiveLanguageID()
    {
        switch (ActiveLanguageTag)
        {
            case "en_EN":
                return 0;
            case "ru_RU":
                return 1;
            case "ua_UA":
                return 2;
            default:
                return 0;
        }
    }

    public void ChangeLanguageToActive()
    {
        PlayerPrefs.SetInt("Language", GetActiveLanguageID());
        PlayerPrefs.Save();

        SceneManager.LoadScene("1");
    }

    void OnLevelWasLoaded()
    {
        localisationData.ChangeLanguage(ActiveLanguageTag);
    }
}
