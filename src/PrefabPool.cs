/*
 * A scene component that holds prefab references assigned in the inspector, reached through a
 * lazily found singleton. The first access to Instance searches the scene with FindObjectOfType
 * and caches the result. If no PrefabPool exists, Instance returns null and searches again on the
 * next access.
 */
using UnityEngine;

public class PrefabPool : MonoBehaviour
{
    public GameObject BallPrefab;
    public GameObject KeeperPrefab;

    public GameObject Hint;

    public GameObject TestPanel;

    public GameObject TournamentManager;

    public GameObject TournamentPnl;
    public GameObject TournamentItem;
    public GameObject TeamsPnl;
    public GameObject SelectionGroup;
    public GameObject SelectionGroupItem;

    public GameObject SchedulePrefab;

    public GameObject StageGroup;
    public GameObject StageGroupItem;
    public GameObject GroupMatchInfoPrefab;
    public GameObject KnockoutMatchInfoPrefab;
    public GameObject GroupStage;
    public GameObject KnockoutR16Prefab;
    public GameObject KnockoutQuarterFinalsPrefab;
    public GameObject KnockoutSemiFinalsPrefab;
    public GameObject KnockoutFinalPrefab;

    public GameObject GreenKickIcon;
    public GameObject RedKickIcon;

    public GameObject PopupMessagePrefab;
    public GameObject PopupConfirmPrefab;
    public GameObject PopupSettings;
    public GameObject PopupGuide;

    public GameObject EffectShootResult;
    public GameObject EffectIncreaseScore;

    private static PrefabPool _myInstance;
    public static PrefabPool Instance
    {
        get
        {
            // Unity's overloaded == treats a destroyed component as null, so a pool whose object
            // was destroyed is looked up again rather than returned.
            if (_myInstance == null)
            {
                _myInstance = FindObjectOfType(typeof(PrefabPool)) as PrefabPool;
            }

            return _myInstance;
        }
    }
}
