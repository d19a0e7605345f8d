using UnityEngine;

namespace ServiceManager
{
    /// <summary>
    /// Service settings shared by every game; Settings derives from it.
    /// </summary>
    public class BaseSettings
    {
        /// <summary>
        /// Seconds the app must stay in the background before a resume ad is shown.
        /// </summary>
        public static DataField BackroundMinimumTime = new DataField("backround_minimum_time", 30);
        public static DataField ListIgnoreIPs = new DataField("list_ignore_ips", string.Empty);
        public static DataField EnableAds = new DataField("enable_ads", true);
    }
}
