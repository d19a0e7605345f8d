/*
 * Drives the match header: team flags, names, running scores and one row of kick icons per side.
 * Awake collects the icon slots, and Init resets the header for a new match. Each UpdateScore call
 * then records one kick for one side, using the score and slot-index fields that these calls
 * share.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopMenuLoader : MonoBehaviour 
{
	public enum Position {
		Left,
		Right
	}

	[Header("Ref")]
	public Transform Top;
	[Space(5)]
	public Transform LeftHolder;
	public Transform RightHolder;
	[Space(5)]
	public Image LeftFlag;
	public Image RightFlag;
	[Space(5)]
	public Text LeftName;
	public Text RightName;
	[Space(5)]
	public Text LeftScore;
	public Text RightScore;

	private List<GameObject> _leftIcons = new List<GameObject>();
	private List<Transform> _leftHolders = new List<Transform>();

	private List<GameObject> _rightIcons = new List<GameObject>();
	private List<Transform> _rightHolders = new List<Transform>();

	/// <summary>
	/// Next free slot for each side, advanced by one per kick.
	/// </summary>
	private int _leftIndex;
	private int _rightIndex;

	private int _scoreA = 0;
	private int _scoreB = 0;

	#region Unity Methods

	private void Awake() 
	{
		// The slots are the holders' direct children in hierarchy order, and kicks fill them in
		// that order.
		foreach (Transform part in LeftHolder) { _leftHolders.Add(part); }
		foreach (Transform part in RightHolder) { _rightHolders.Add(part); }
	}

	#endregion

	#region Methods

	public void Init(FootballMatch match)
	{
		// Flag sprites load from Resources at FlagsPath followed by the team id. The same id,
		// upper-cased, is shown as the team name.
		LeftFlag.sprite = Resources.Load<Sprite>(Settings.Constants.FlagsPath + match.TeamA.Id);
		LeftName.text = match.TeamA.Id.ToUpper();

		RightFlag.sprite = Resources.Load<Sprite>(Settings.Constants.FlagsPath + match.TeamB.Id);
		RightName.text = match.TeamB.Id.ToUpper();

		LeftScore.text = RightScore.text = "0";

		ResetKickIcons();
		_scoreA = 0;
		_scoreB = 0;
	}

	public void UpdateScore(Position position, bool isScore)
	{
		if (isScore) {
			if (position == Position.Left) {
				_scoreA++;
				LeftScore.text = _scoreA.ToString();
			}
			else {
				_scoreB++;
				RightScore.text = _scoreB.ToString();
			} 
		}

		GameObject kickObj = null;

		// The kick always gets an icon, green for a goal and red for a miss. For example, if the
		// left side scores and then misses, _scoreA becomes 1. A green icon goes into left slot 0
		// and a red one into slot 1, and _leftIndex ends at 2.
		if (isScore)
			kickObj = Instantiate(PrefabPool.Instance.GreenKickIcon);
		else 
			kickObj = Instantiate(PrefabPool.Instance.RedKickIcon);

		if (position == Position.Left) {
			kickObj.transform.SetParent(_leftHolders[_leftIndex], false);
			_leftIndex++;
			_leftIcons.Add(kickObj);
		}
		else {
			kickObj.transform.SetParent(_rightHolders[_rightIndex], false);
			_rightIndex++;
			_rightIcons.Add(kickObj);		
		}
	}

	public void ResetKickIcons()
	{
		if (_leftIcons.Count > 0) {
			foreach (var icon in _leftIcons) {
				Destroy(icon);
			}
		}

		if (_rightIcons.Count > 0) {
			foreach (var icon in _rightIcons) {
				Destroy(icon);
			}
		}

		_leftIndex = 0;
		_rightIndex = 0;
	}

	#endregion
}
