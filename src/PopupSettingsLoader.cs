/*
 * Settings popup. Awake wires each button once, and Init refreshes the music and sound labels from
 * Settings.Local and shows or hides buttons according to MyInitType. Music and sound clicks flip
 * the stored boolean and redraw their label. Resume raises UnloadPopup, which PopupLoader.OnUnload
 * answers by invoking Resume and then Unload.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PopupSettingsLoader : PopupLoader
{
    public enum InitType
    {
        Home,
        InGame
    }

    public Button ResumeBtn;
    public Text ResumeBtnText;

    public Button MusicBtn;
    public Text MusicBtnText;

    public Button SoundBtn;
    public Text SoundBtnText;

    public Button GuideBtn;
    public Text GuideBtnText;

    public Button QuitBtn;
    public Text QuitBtnText;

    public InitType MyInitType { get; set; }

    /// <summary>
    /// Starts at 1, so the first Quit click only shows the confirmation message. The second click,
    /// at count 2, also closes popups and quits the match.
    /// </summary>
    private int _confirmQuitCount = 1;
    public override void Awake()
    {
        base.Awake();
        ResumeBtn.onClick.AddListener(() => 
        {
            EventManager.UnloadPopup.Invoke();
        });
        MusicBtn.onClick.AddListener(() =>
        {
            Settings.Local.IsMusicOn.Value = !(bool)Settings.Local.IsMusicOn.Value;
            UpdateMusicBtn();
        });
        SoundBtn.onClick.AddListener(() =>
        {
            Settings.Local.IsSoundOn.Value = !(bool)Settings.Local.IsSoundOn.Value;
            UpdateSoundBtn();
        });
        GuideBtn.onClick.AddListener(() => 
        {
            PopupUtils.LoadGuide();
        });
        QuitBtn.onClick.AddListener(() => 
        {
            ConfirmQuit();
        });
    }

    public override void Init()
    {
        // Base setup runs first, adding the close listener when CloseButton is set.
        base.Init();
        UpdateMusicBtn();
        UpdateSoundBtn();
        switch (MyInitType)
        {
        // Home hides Quit and Resume and shows the close button. InGame hides the close button,
        // which leaves Resume as the way out.
        case InitType.Home:
            QuitBtn.gameObject.SetActive(false);
            ResumeBtn.gameObject.SetActive(false);

            CloseButton.gameObject.SetActive(true);
            break;
        case InitType.InGame:
            CloseButton.gameObject.SetActive(false);
            break;
        }

        
    }

    private void UpdateMusicBtn()
    {
        if ((bool)Settings.Local.IsMusicOn.Value)
        {
            MusicBtnText.text =  "Music: ON";
        }
        else
        {
            MusicBtnText.text = "Music: OFF";
        }
    }

    private void UpdateSoundBtn()
    {
        if ((bool)Settings.Local.IsSoundOn.Value)
        {
            SoundBtnText.text =  "Sound: ON";
        }
        else
        {
            SoundBtnText.text = "Sound: OFF";
        }
    }

    private void ConfirmQuit()
    {
        // The message loads on every click, including the one that quits.
        PopupUtils.LoadMessage(LanguageManager.Instance.SelectedLanguageModel.MessageConfirmQuitMatch);
        if (_confirmQuitCount == 2)
        {
            EventManager.UnloadPopup.Invoke();
            MatchLoader.Instance.QuitMatch();
        }
        _confirmQuitCount++;
    }
}
