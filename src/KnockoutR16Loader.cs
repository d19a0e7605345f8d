/*
 * Init passes the Window transform to the inherited InitKnockoutMatchInfo.
 */
using UnityEngine;

public class KnockoutR16Loader : StageLoader
{
    public Transform Window;

    public void Init()
    {
        InitKnockoutMatchInfo(Window);
    }
}
