using BiHub.Data;

namespace ServiceManager
{
    public class VAdsSettings
    {
        public static DataField IsVAdsEnable = new DataField("is_vads_enable", true, false);

        public static DataField[] SettingsField =
        {
            IsVAdsEnable
        };

        /// <summary>
        /// No video network priorities are kept here.
        /// </summary>
        public static DataField[] AdsTypeField =
        {
        };
    }
}
