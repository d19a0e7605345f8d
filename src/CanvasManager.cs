using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the canvas: the holders pop-ups go to, and the menu buttons.
/// </summary>
public class CanvasManager : MonoBehaviour
{
    private static CanvasManager _instance;
    public static CanvasManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CanvasManager)) as CanvasManager;
            }
            return _instance;
        }
    }

    public Transform PopupHolder;
    public Transform MessageHolder;
    public RuntimeAnimatorController PopupAnimatorController;

    public Button MatchBtn;
    public Button PauseBtn;
    public Button SettingsBtn;
    public Button TestPanelBtn;

    private GameObject _testPanel;

    /// <summary>
    /// The lambdas read EventManager's actions at click time, so a replaced action is the one called.
    /// </summary>
    private void Awake()
    {
        MatchBtn.onClick.AddListener(() => { EventManager.Match(); });
        PauseBtn.onClick.AddListener(() => { EventManager.Pause(); });
        SettingsBtn.onClick.AddListener(() => { PopupUtils.LoadSettings(PopupSettingsLoader.InitType.Home); });
        TestPanelBtn.onClick.AddListener(() =>
        {
            if (_testPanel == null)
                EventManager.EnableTestPanel();
            else
                EventManager.DisableTestPanel();
        });
    }

    public void EnableTestPanel()
    {
        _testPanel = Instantiate(PrefabPool.Instance.TestPanel);
        _testPanel.transform.SetParent(transform, false);
    }

    public void DisableTestPanel()
    {
        Destroy(_testPanel);
        _testPanel = null;
    }
}
