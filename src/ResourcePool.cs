/*
 * A scene component that holds skin textures for the player, the opponents and the all-star. It is
 * reached through a FindObjectOfType singleton that is looked up lazily and then cached.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourcePool : MonoBehaviour
{
    public Texture MySkin;
    public List<Texture> OppoSkins;
    public Texture AllStarSkin;

    private static ResourcePool _myInstance;
    public static ResourcePool Instance
    {
        get
        {
            if (_myInstance == null)
            {
                _myInstance = FindObjectOfType(typeof(ResourcePool)) as ResourcePool;
            }

            return _myInstance;
        }
    }
}
