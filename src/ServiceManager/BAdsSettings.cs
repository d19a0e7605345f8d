/*
 * Declares the DataFields for banner ads, each with its preference key and default. Their values
 * are set through AdsUtil.StoreAdSettings. IsAdMobBackupMode is read by AdsUtil.IsAdModBackupMode.
 */
using UnityEngine;

namespace ServiceManager
{
    public class BAdsSettings
    {
        public static DataField IsBAdsEnable = new DataField("is_bads_enable", true);

        public static DataField IsAdMobBackupMode = new DataField("admob_backup_mode", false);
        public static DataField iosBackupBAdUnitId = new DataField("ios_backup_bad_id", string.Empty);
        public static DataField AndroidBackupBAdUnitId = new DataField("android_backup_bad_id", string.Empty);

        /// <summary>
        /// StoreAdSettings adds these four fields, but GetAdsSettings does not.
        /// </summary>
        public static DataField[] SettingsField =
        {
            IsBAdsEnable,
            IsAdMobBackupMode, iosBackupBAdUnitId, AndroidBackupBAdUnitId

        };
    }
}
