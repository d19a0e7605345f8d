/*
 * Init passes the Window transform to the inherited InitKnockoutMatchInfo.
 */
using UnityEngine;

public class KnockoutSemiFinalsLoader : StageLoader
{
    public Transform Window;

    public void Init()
    {
        InitKnockoutMatchInfo(Window);
    }
}
