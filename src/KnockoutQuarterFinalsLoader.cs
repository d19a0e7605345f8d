/*
 * Init passes the Window transform to the inherited InitKnockoutMatchInfo.
 */
using UnityEngine;

public class KnockoutQuarterFinalsLoader : StageLoader
{
    public Transform Window;

    public void Init()
    {
        InitKnockoutMatchInfo(Window);
    }
}
