using UnityEngine;

public class Keeper : MonoBehaviour
{
    public static Keeper Instance { get; private set; }

    public int IsTouchedTheBall;

    private void Awake()
    {
        Instance = this;
    }
}
