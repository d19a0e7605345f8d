/*
 * Base behaviour for UI popups. Awake adds a CanvasGroup; the caller then sets CurrentMode and
 * calls Init, which either attaches an animator, starts a timed fade that destroys the popup, or
 * adds nothing. Closing goes through Unload, which is reached from the close button or the
 * UnloadPopup event, plays a sound once and then destroys the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class PopupLoader : MonoBehaviour
{
    public enum Mode
    {
        Default,
        Bubble,
        Fade
    }

    public Button CloseButton;
    private Mode _currentMode;
    private bool isUnloaded;

    private Animator _animator;
    private CanvasGroup _canvasGroup;
    private float _alpha;

    public Mode CurrentMode
    {
        get { return _currentMode; }
        set { _currentMode = value; }
    }

    public virtual void Awake()
    {
        _canvasGroup = gameObject.AddComponent<CanvasGroup>();
        this.name = "Popup";
    }

    void OnEnable()
    {
        EventManager.UnloadPopup += OnUnload;
    }

    void OnDisable()
    {
        EventManager.UnloadPopup -= OnUnload;
    }

    void OnUnload()
    {
        EventManager.Resume.Invoke();
        Unload();
    }

    /// <summary>
    /// Reads _currentMode, so CurrentMode must be set before this is called.
    /// </summary>
    public virtual void Init()
    {
        switch (_currentMode)
        {
        case Mode.Default:
            break;
        case Mode.Bubble:
            // Unscaled time lets the bubble animation play even while Time.timeScale is zero.
            _animator = gameObject.AddComponent<Animator>();
            _animator.runtimeAnimatorController = CanvasManager.Instance.PopupAnimatorController;
            _animator.updateMode = AnimatorUpdateMode.UnscaledTime;
            break;
        case Mode.Fade:
            StartCoroutine(IEFade());
            break;
        }

        if(CloseButton != null)
        {
            CloseButton.onClick.AddListener(() => 
            {
                Unload();
                print("Unload");
            });
        }
    }

    private IEnumerator IEFade()
    {
        // Fades in to full opacity over one second, holds for two seconds, then fades out over one
        // second, so the popup lasts about four seconds.
        yield return StartCoroutine(IEFadeBlackMask(1, 1));
        yield return new WaitForSeconds(2);
        yield return StartCoroutine(IEFadeBlackMask(0, 1));

        Destroy(gameObject);
    }

    private IEnumerator IEFadeBlackMask(float value, float time)
    {
        _alpha = _canvasGroup.alpha;

        // iTween calls UpdateBlackMask by name on each update, and the loop below ends once that
        // callback has written exactly the target value into _alpha.
        iTween.ValueTo(gameObject, iTween.Hash("from", _alpha, "to", value, "time", time, "onupdate", "UpdateBlackMask", "onupdatetarget", gameObject));
        while (_alpha != value)
        {
            yield return null;
        }
    }
    private void UpdateBlackMask(float value)
    {
        _alpha = value;
        _canvasGroup.alpha = _alpha;
    }

    public void Unload()
    {
        // The flag makes later calls, from the button or the event, return without a second sound
        // or destroy.
        if (!isUnloaded)
        {
            isUnloaded = true;
        }
        else
        {
            return;
        }

        AudioManager.Instance.PlaySound(AudioManager.Instance.PopupClip, AudioPlayer.FadeType.None, 1f);
        // WaitForSeconds runs on scaled time, so when the game is slowed or paused the popup is
        // destroyed at once instead of waiting.
        if (Time.timeScale < 1)
        {
            Destroy(gameObject);
        }
        else
        {
            StartCoroutine(IEUnload());
        }
    }

    public IEnumerator IEUnload()
    {
        print("IEUnload");
        if (_animator != null)
        {
            _animator.SetBool("isHide", true);
            yield return new WaitForSeconds(0.25f);
        }
        else
        {
            yield return new WaitForSeconds(0.05f);
        }

        Destroy(gameObject);
    }
}
