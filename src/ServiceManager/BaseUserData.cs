using UnityEngine;

namespace ServiceManager
{
    /// <summary>
    /// User data shared by every game; UserData derives from it.
    /// </summary>
    public class BaseUserData
    {
        public static DataField LocalIP = new DataField("local_ip", string.Empty);
    }
}
