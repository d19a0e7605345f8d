/*
 * Builds the tournament list. It first copies the current profile's achieved and unlocked
 * tournaments onto the shared tournament objects, then widens availability and creates one row per
 * tournament. SelectItem keeps one highlighted row and passes its tournament to the control
 * center.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TournamentPnlLoader : MonoBehaviour 
{
	public Text TitleText;
	public Transform Content;
	
	#region Properties

	public TournamentItemLoader CurLoader { get; set; }
	
	#endregion

	#region Methods

	public IEnumerator IEInit() 
	{
		var curProfile = ProfileManager.Instance.CurProfile;//当前玩家资料

		//联赛列表中的所有已有联赛
		foreach (var item in ControlCenter.Instance.MyTournamentManager.AllTournaments) 
		{
			//当前资料已达成该联赛,则设置为已解锁、可用、已达成
			if (curProfile.AchievedTournamentsIds.Contains(item.Id)) 
			{
				// An achieved tournament gets all three flags, so its row shows the cup.
				item.IsUnlocked = item.IsAvailable = item.IsAchieved = true;
			}
			//当前资料已解锁该联赛,则设置为已解锁、可用
			else if (curProfile.UnlockedTournamentsIds.Contains(item.Id))
			{
				item.IsUnlocked = item.IsAvailable = true;
			}
		}

		foreach (var item in ControlCenter.Instance.MyTournamentManager.AllTournaments) 
		{
			//所需奖杯足够时设置为可用
			if (ControlCenter.Instance.MyTournamentManager.IsRequiredCupEnough(item.RequiredCup)) {
				// Enough cups makes a tournament available, but it stays locked unless the profile
				// has unlocked it. Its row then offers an unlock for score.
				item.IsAvailable = true;
			}
			
	        //如果联赛是欧洲杯,则设置为已解锁并可用
	        if (item.Id == "euro-2016") {
	        	// This id is unlocked and available regardless of the profile, so it can serve as
	        	// the default selection below.
	        	item.IsUnlocked = item.IsAvailable = true;
	        }

	        var itemObj = Instantiate(PrefabPool.Instance.TournamentItem);
	        itemObj.name = item.Name;
	        itemObj.transform.SetParent(Content, false);

	        var loader = itemObj.GetComponent<TournamentItemLoader>();
	        loader.MyParentLoader = this;
	        loader.MyTournament = item;
	        loader.Init();

	        // Until one is chosen, the first open tournament in list order is selected.
	        if (ControlCenter.Instance.MyTournamentManager.MyTournament == null && item.IsUnlocked && item.IsAvailable) {
	        	ControlCenter.Instance.SelectTournament(item);
	        }
		}

		yield return null;
	}

	public void SelectItem(TournamentItemLoader loader)
	{
		if (CurLoader != null)
			CurLoader.Deselect();

		CurLoader = loader;
		CurLoader.Select();
		ControlCenter.Instance.SelectTournament(loader.MyTournament);
	}

	#endregion
}
