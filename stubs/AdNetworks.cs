// Stand-ins for the ad networks' plug-ins (ad services are not rebuilt): banner, interstitial and
// video calls that the ad layer makes. What would show an ad prints it instead.
using System;
using BiHub.Data;

namespace ServiceManager
{
    public class BAdMobWrapper
    {
        public static readonly BAdMobWrapper Instance = new BAdMobWrapper();

        public void RequestBanner()
        {
            Console.WriteLine("(ad: banner requested)");
        }
    }

    /// <summary>
    /// Shows an interstitial whenever interstitials are on.
    /// </summary>
    public class IAdsManager
    {
        public static readonly IAdsManager Instance = new IAdsManager();

        public bool ShowWithPlayCount()
        {
            return Show();
        }

        public bool ShowOnStart()
        {
            return Show();
        }

        private static bool Show()
        {
            if (!AdsUtil.IsShowIAds())
                return false;
            Console.WriteLine("(ad: interstitial shown)");
            return true;
        }
    }

    /// <summary>
    /// No video network is here, so no video is ever shown.
    /// </summary>
    public class VAdsManager
    {
        public static readonly VAdsManager Instance = new VAdsManager();

        public bool ShowWithPlayCount(VAdsListener listener, bool hasReward)
        {
            return false;
        }
    }
}
