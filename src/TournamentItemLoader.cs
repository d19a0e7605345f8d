/*
 * Shows one tournament row in one of three states, chosen from the tournament's availability and
 * unlock flags, and wires the row's button to match. Unlocked rows select themselves through the
 * parent panel, locked rows try to unlock with the profile's score, and unavailable rows only show
 * a message. A successful unlock runs Init again so the row switches to its unlocked look.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentItemLoader : MonoBehaviour 
{
	public Image MyBgImage;
	public Button MyButton;//受击面板
	public CanvasGroup MyCanvasGroup;//不可用时暗色显示
	public LayoutElement MyLayoutElement;//不可用时设置最小高度
	[Space(5)]
	public Text Name; //表示联赛的名字
	public Image LockIcon; //表示是否挂锁,就是是否已经解锁
	public Image CupIcon;//联赛已达成时显示奖杯
	[Space(5)]
	public Transform Bot;//显示联赛解锁条件
	public Text RequiredScore; //联赛解锁需要的点数
	[Space(5)]
	public Color UnlockedBgColor;//已经解锁的底部颜色
	public Color LockedBgColor; //没有解锁的底部颜色
	public Color SelectedBgColor; //已经选择的底部颜色

	#region Properties

	public TournamentPnlLoader MyParentLoader { get; set; }
	public Tournament MyTournament { get; set; }

	#endregion

	#region UnityMethods

	private void Awake() 
	{
		// The lock, cup and condition strip start hidden, and Init shows only what the state
		// needs.
		LockIcon.gameObject.SetActive(false);
		CupIcon.gameObject.SetActive(false);
		Bot.gameObject.SetActive(false);
	}

	#endregion

	#region Methods

	public void Init()
	{
		Name.text = MyTournament.Name;//联赛的名字

		if (MyTournament.IsAvailable) 
		{
			MyCanvasGroup.alpha = 1f;
			if (MyTournament.IsUnlocked)
			{
				// Listeners are cleared before one is added, so a repeated Init, such as the one
				// after an unlock, leaves a single handler on the button.
				MyButton.onClick.RemoveAllListeners();
				MyButton.onClick.AddListener(() => {
					MyParentLoader.SelectItem(this);
				});

				MyBgImage.color = UnlockedBgColor;
				Bot.gameObject.SetActive(false);
				LockIcon.gameObject.SetActive(false);

				if (MyTournament.IsAchieved) {
					CupIcon.gameObject.SetActive(true);
				}
			}
			else
			{
				MyButton.onClick.RemoveAllListeners();
				MyButton.onClick.AddListener(() => {UnlockTournament();});

				MyBgImage.color = LockedBgColor;
				Bot.gameObject.SetActive(true);
				RequiredScore.text = MyTournament.RequiredScore.ToString();
				LockIcon.gameObject.SetActive(true);					
			}
		}
		else 
		{
			// Unavailable rows are dimmed and given a minimum height, and like locked rows they
			// show the required score.
			MyCanvasGroup.alpha = 0.75f;
			MyLayoutElement.minHeight = 100f;
			MyBgImage.color = LockedBgColor;
			Bot.gameObject.SetActive(true);
			RequiredScore.text = MyTournament.RequiredScore.ToString();
			LockIcon.gameObject.SetActive(true);
			MyButton.onClick.RemoveAllListeners();
			MyButton.onClick.AddListener(() => {
				PopupUtils.LoadMessage(LanguageManager.Instance.SelectedLanguageModel.MsgTournamentNotAvailable);
			});
		}
	}

	public void Select()
	{
		MyBgImage.color = SelectedBgColor;
	}

	public void Deselect()
	{
		if (MyTournament.IsUnlocked) {
			MyBgImage.color = UnlockedBgColor;
		}
		else {
			MyBgImage.color = LockedBgColor;
		}
	}

	private void UnlockTournament()
	{
		if (ProfileManager.Instance.CurProfile.UnlockTournament(MyTournament)) {
			Init();
			// Init runs first so the row turns unlocked, and then the DecreaseScore event carries
			// the required score.
			EventManager.DecreaseScore.Invoke(MyTournament.RequiredScore);
		}
		else {
			PopupUtils.LoadMessage(LanguageManager.Instance.SelectedLanguageModel.MsgTournamentNotEnoughScore);
		}
	}

	#endregion
}
