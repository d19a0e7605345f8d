/*
 * Names the interstitial and video ad networks, and declares the listener interfaces through which
 * ad events are reported, each callback tagged with the network it came from.
 */
namespace BiHub.Data
{
    /// <summary>
    /// Interstitial ad networks.
    /// </summary>
    public enum IAdsType
    {
        IAdMob,
        IChartBoost
    }

    /// <summary>
    /// Video ad networks, the ones VAdsData counts.
    /// </summary>
    public enum VAdsType
    {
        UnityAds,
        AdColony,
        Vungle,
        SupersonicAds
    }

    /// <summary>
    /// Each callback carries an IAdsType, so one listener can serve both interstitial networks.
    /// </summary>
    public interface IAdsListener
    {
        void OnInit(IAdsType type, bool success);
        void OnAdFailedToLoad(IAdsType type, string message);
        void OnClosed(IAdsType type);
        void OnOpened(IAdsType type);
    }

    public interface VAdsListener
    {
        void OnVideoFinished(VAdsType type, bool finish, bool hasReward);
        void OnVideoStarted(VAdsType type, bool hasReward);
    }
}
