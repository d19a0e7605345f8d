/*
 * Debug panel with three buttons, each of which flips a boolean local setting and refreshes its
 * label. Start fills the labels before it attaches the listeners, so they show the stored values
 * from the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestPanelLoader : MonoBehaviour 
{
	public Button IMSBtn;
	public Text IMSText;
	public Button IHAWBtn;
	public Text IHAWText;
    public Button IKNSBtn;
    public Text IKNSText;

	#region Unity Methods

	private void Start() 
	{
		UpdateIMS();
		UpdateIHAW();
        UpdateIKNS();

		IMSBtn.onClick.AddListener(() => {
			// Value is cast to bool, so the setting has to hold a boolean. Each click writes the
			// negated value back.
			Settings.Local.IsMatchSimulated.Value = !(bool)Settings.Local.IsMatchSimulated.Value;
			UpdateIMS();
		});

		IHAWBtn.onClick.AddListener(() => {
			Settings.Local.IsHumanAlwaysWin.Value = !(bool)Settings.Local.IsHumanAlwaysWin.Value;
			UpdateIHAW();
		});

        IKNSBtn.onClick.AddListener(() => {
            Settings.Local.IsKeeperNeverStupid.Value = !(bool)Settings.Local.IsKeeperNeverStupid.Value;
            UpdateIKNS();
        });
	}

	#endregion

	#region Methods

	private void UpdateIMS()
	{
		// While matches are simulated the always-win button is hidden, and turning simulation off
		// shows it again.
		if ((bool)Settings.Local.IsMatchSimulated.Value) {
			IHAWBtn.gameObject.SetActive(false);
			IMSText.text = "Is match simulated: YES";
		}
		else {
			IHAWBtn.gameObject.SetActive(true);
			IMSText.text = "Is match simulated: NO";
		}
	}

	private void UpdateIHAW()
	{
		if ((bool)Settings.Local.IsHumanAlwaysWin.Value) {
			IHAWText.text = "Is human always win: YES";
		}
		else {
			IHAWText.text = "Is human always win: NO";
		}
	}

    private void UpdateIKNS()
    {
        if ((bool)Settings.Local.IsKeeperNeverStupid.Value) {
            IKNSText.text = "Is keeper never stupid: YES";
        }
        else {
            IKNSText.text = "Is keeper never stupid: NO";
        }
    }

	#endregion
}
