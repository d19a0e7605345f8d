/*
 * Static helpers over the ad DataFields. IncreaseIAdsCount bumps the matching IAdsData counter,
 * ListAds returns the priority fields in ascending order with non-positive ones removed,
 * GetAdsSettingsField joins both settings arrays, and lastShowTime reads and writes an int under a
 * fixed ExtendedPlayerPrefs key.
 */
using System.Collections.Generic;
using System.Linq;
using BiHub.Data;      

namespace ServiceManager
{
    public class IAdsUtil
    {
        public static void IncreaseIAdsCount(IAdsType type)
        {
            int count = 0;
            // Any IAdsType other than the two listed leaves every counter unchanged.
            switch (type)
            {
                case IAdsType.IAdMob:
                    count = (int)IAdsData.IAdmobCount.Value;
                    IAdsData.IAdmobCount.Value = count + 1;
                    break;                    
                case IAdsType.IChartBoost:
                    count = (int)IAdsData.IChartBoostCount.Value;
                    IAdsData.IChartBoostCount.Value = count + 1;
                    break;
            }
        }

        public static List<DataField> ListAds
        {
            get
            {
                // OrderBy is stable, so equal priorities keep IAdsTypeField order. If both are 1,
                // PrioIChartBoost stays ahead of PrioIAdmob.
                var sortlist = IAdsSettings.IAdsTypeField.OrderBy(x => x.Value).ToList();
                // The filter runs after sorting, so a priority of 0 removes that network. If both
                // are 0, the list is empty.
                return sortlist.Where(x => (int)x.Value > 0).ToList();
            }
            set
            {
                
            }
        }

        public static DataField[] GetAdsSettingsField()
        {
            // Priority fields come first, then SettingsField in its declared order, giving
            // thirteen entries.
            var fields = new List<DataField>(IAdsSettings.IAdsTypeField);
            fields.AddRange(IAdsSettings.SettingsField);

            return fields.ToArray();
        }

         public static int lastShowTime
        {
            get
            {
                return ExtendedPlayerPrefs.GetInt("key_last_iad_show_time");
            }
            set
            {
                ExtendedPlayerPrefs.SetInt("key_last_iad_show_time", value);
            }
        }

        public bool IsShowIAds()
        {
            return false;
        }

    }
}
