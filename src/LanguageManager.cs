using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    public static LanguageManager Instance { get; private set; }

    public LanguageModel SelectedLanguageModel { get; private set; }

    /// <summary>
    /// Loads the selected language's messages, English while none is selected.
    /// </summary>
    private void Awake()
    {
        Instance = this;

        string language = (string)Settings.Local.SelectedLanguage.Value;
        if (language == string.Empty)
        {
            language = "en";
        }

        string json = Resources.Load<TextAsset>(Settings.Constants.LanguageDataPath + language).text;
        SelectedLanguageModel = JsonUtility.FromJson<LanguageModel>(json);
    }
}
