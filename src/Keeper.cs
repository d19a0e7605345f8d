/*
 * Found lazily with FindObjectOfType on first Instance access and then cached. IsTouchedTheBall is
 * a plain public int.
 */
using UnityEngine;

public class Keeper : MonoBehaviour
{
    private static Keeper _instance;
    public static Keeper Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Keeper)) as Keeper;
            }
            return _instance;
        }
    }

    public int IsTouchedTheBall;
}
