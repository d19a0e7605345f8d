/*
 * Holds game-wide static callbacks that scripts invoke or subscribe to with += without referencing
 * each other. Action fields signal match and stage flow, FinishShoot reports a shot's outcome, and
 * the amount delegates change score and cups.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

public class EventManager : MonoBehaviour {
	public delegate void GoalEvent (bool isFake, bool isGoal, Area area);
	public delegate void ChangeProfileDataEvent(int amount);
	/// <summary>
	/// Each field starts as an empty delegate, so invoking it with no subscribers does nothing
	/// instead of throwing a null reference.
	/// </summary>
	public static Action
		Shoot 						= delegate { },
		HitPost 					= delegate { },
		TouchHint 					= delegate { },
		InitStage 					= delegate { },
		FinishAllStarMatch			= delegate { },
		QualifiedToAdvanceStage 	= delegate { },
		FailedToAdvanceStage 		= delegate { },
		CompleteAllStages 			= delegate { },
		InitMatch 					= delegate { },
		StartMatch 					= delegate { },
		EndMatch 					= delegate { },
		DoSlowMotion				= delegate { },
		StartMovingTransform		= delegate { },
		EndMovingTransform			= delegate { },
		UnloadPopup					= delegate { };
	public static GoalEvent
		FinishShoot = delegate { };
	public static ChangeProfileDataEvent
		IncreaseScore 				= delegate { },
		DecreaseScore 				= delegate { },
		IncreaseCup	  				= delegate { };

	/// <summary>
	/// These run their target directly through the singletons; SelectTeam does nothing until
	/// reassigned.
	/// </summary>
	public static UnityAction
		Match		= () => { ControlCenter.Instance.ChangeState(ControlCenter.State.SMMatch); },
		SelectTeam 	= () => {},
		Pause		= () => { ControlCenter.Instance.Pause(); },
		Resume		= () => { ControlCenter.Instance.Resume(); },
		EnableTestPanel	= () => { CanvasManager.Instance.EnableTestPanel(); },
		DisableTestPanel = () => { CanvasManager.Instance.DisableTestPanel(); };
		
}
