using UnityEngine;

namespace ServiceManager
{
    /// <summary>
    /// Marks the service object; AdsManager.Awake counts these so only one is kept.
    /// </summary>
    public class LoadService : MonoBehaviour
    {
    }
}
