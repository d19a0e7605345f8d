/*
 * At wake, loads the selected language's messages from a JSON text resource into a LanguageModel.
 * The model is reached through an instance that is found lazily and cached.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    private static LanguageManager _instance;
    public static LanguageManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(LanguageManager)) as LanguageManager;
            }
            return _instance;
        }
    }

    public LanguageModel SelectedLanguageModel { get; private set; }

    /// <summary>
    /// Loads the selected language's messages, English while none is selected.
    /// </summary>
    private void Awake()
    {
        string language = (string)Settings.Local.SelectedLanguage.Value;
        if (language == string.Empty)
        {
            language = "en";
        }

        // The resource path is the data path followed by the language code, so English reads
        // LanguageDataPath plus "en".
        string json = Resources.Load<TextAsset>(Settings.Constants.LanguageDataPath + language).text;
        SelectedLanguageModel = JsonUtility.FromJson<LanguageModel>(json);
    }
}
