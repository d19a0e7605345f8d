/*
 * Declares ad settings as DataFields with defaults: a priority per network, on/off flags, a backup
 * id per platform, per-platform percentages, and interval and limit values. IAdsTypeField holds
 * the two priority fields, which IAdsUtil.ListAds sorts and filters, and SettingsField holds the
 * rest; IAdsUtil.GetAdsSettingsField concatenates them in that order.
 */
using BiHub.Data;


namespace ServiceManager
{
    public class IAdsSettings
    {
        /// <summary>
        /// A lower priority value sorts earlier in IAdsUtil.ListAds, and a value of 0 or below
        /// drops the network. With the defaults 2 and 1, the result is PrioIAdmob, then
        /// PrioIChartBoost.
        /// </summary>
        public static DataField PrioIChartBoost = new DataField("prio_ichartboost",    2, false);
        public static DataField PrioIAdmob    = new DataField("prio_iadmob",        1, false);

        public static DataField IsAutoShowIAds = new DataField("is_auto_show_iads", false, false);
        public static DataField IsIAdsEnable = new DataField("is_iads_enable", true, false);
        public static DataField AndroidBackUpIAdId = new DataField("android_backup_iad_id", string.Empty, false);
        public static DataField iOSdBackUpIAdId = new DataField("ios_backup_iad_id", string.Empty, false);
        /// <summary>
        /// The arrays take the field objects at type initialization, so assigning a new DataField
        /// to one of these non-readonly statics later leaves the arrays holding the old object.
        /// </summary>
        public static DataField[] IAdsTypeField = 
        {
            PrioIChartBoost, PrioIAdmob
        };

        public static DataField PercentShowIAdmobAndroid = new DataField("percent_show_iadmob_android", 3, false);
        public static DataField PerceShowIAdmobIOS = new DataField("percent_show_iadmob_ios", 3, false);

        public static DataField PercentShowIChartBoostAndroid = new DataField("percent_show_ichartboost_android", 8, false);
        public static DataField PercentShowIChartBoostIOS = new DataField("percent_show_ichartboost_ios", 8, false);

        public static DataField ShowIAdsInterval = new DataField("show_iads_interval", 2, false);
        public static DataField ShowIAdsOnStartInterval = new DataField("show_iads_on_start_interval", 2, false);
        public static DataField LimitIAdsTime = new DataField("limit_iads_time", 10, false);

        /// <summary>
        /// This order fixes the order of these fields in IAdsUtil.GetAdsSettingsField, after the
        /// two priority fields; ShowIAdsOnStartInterval comes last.
        /// </summary>
        public static DataField[] SettingsField =
        {
            PercentShowIAdmobAndroid, PerceShowIAdmobIOS,
            PercentShowIChartBoostAndroid, PercentShowIChartBoostIOS,
            ShowIAdsInterval, LimitIAdsTime, IsAutoShowIAds, IsIAdsEnable,
            AndroidBackUpIAdId, iOSdBackUpIAdId, ShowIAdsOnStartInterval
        };

    }
}
