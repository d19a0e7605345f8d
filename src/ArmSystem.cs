/*
 * Groups three bone transforms into one serializable unit for inspector assignment.
 */
using UnityEngine;

[System.Serializable]
public class ArmSystem
{
    public Transform bone1;
    public Transform bone2;
    public Transform bone3;
}
