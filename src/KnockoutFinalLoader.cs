/*
 * Init passes the Window transform to the inherited InitKnockoutMatchInfo.
 */
using UnityEngine;

public class KnockoutFinalLoader : StageLoader
{
    public Transform Window;

    public void Init()
    {
        InitKnockoutMatchInfo(Window);
    }
}
