/*
 * Static helpers for ads. They merge DataField settings into Hashtables and copy incoming
 * Hashtable values back into those fields. They also decide whether the current device should see
 * each ad type, and they gate end-of-match ads behind a ten-second interval, trying one ad manager
 * and then the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ServiceManager
{
    public class AdsUtil
    {
        /// <summary>
        /// Hashtable.Add throws if VAdsData and IAdsData share a key.
        /// </summary>
        public static Hashtable GetAdsData()
        {
            Hashtable hashtable = new Hashtable();
            foreach (DataField field in VAdsData.DataFileds)
            {
                hashtable.Add(field.Key, field.Value);
            }
            foreach (DataField field in IAdsData.DataFileds)
            {
                hashtable.Add(field.Key, field.Value);
            }
            return hashtable;
        }
        public static Hashtable GetAdsSettings()
        {
            Hashtable hashtable = new Hashtable();
            foreach (DataField field in VAdsSettings.SettingsField)
            {
                hashtable.Add(field.Key, field.Value);
            }
            foreach (DataField field in IAdsSettings.SettingsField)
            {
                hashtable.Add(field.Key, field.Value);
            }
            return hashtable;
        }

        /// <summary>
        /// Whole seconds since the Unix epoch, taken from UTC and cast to int. The pause timing and
        /// the ShowAds interval both use it.
        /// </summary>
        public static int GetCurrentSecondTime()
        {
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }
        /// <summary>
        /// Writes the value for each key found in data into the matching DataField. Keys with no
        /// matching field are ignored, and fields with no matching key keep their values. If an
        /// exception occurs, fields already written keep their new values, and the rest are left
        /// unchanged.
        /// </summary>
        public static void StoreAdSettings(Hashtable data)
        {
            List<DataField> adSettingFields = new List<DataField>();
            adSettingFields.AddRange(VAdsSettings.SettingsField);
            adSettingFields.AddRange(VAdsSettings.AdsTypeField);
            adSettingFields.AddRange(IAdsSettings.SettingsField);
            adSettingFields.AddRange(IAdsSettings.IAdsTypeField);
            adSettingFields.AddRange(BAdsSettings.SettingsField);
            if (data == null || data.Count == 0)
            {
                return;
            }

            try
            {
                for (int i = 0; i < adSettingFields.Count(); i++)
                {
                    DataField field = adSettingFields[i];
                    if (data.ContainsKey(field.Key))
                    {
                        field.Value = data[field.Key];
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Log("StoreAdSettings-err:" + ex.Message);
            }

        }
        /// <summary>
        /// Backed by a separate preference key, and ShowAds does not update it.
        /// </summary>
        public static int anyAdsLastShowTime
        {
            get
            {
                return ExtendedPlayerPrefs.GetInt("key_any_show_ads_last_time");
            }
            set
            {
                ExtendedPlayerPrefs.SetInt("key_any_show_ads_last_time", value);
            }
        }

        public static DataField showAdsPlayCount = new DataField("key_show_ads_play_count", 0);
        /// <summary>
        /// The play count goes up on every call unless ads are removed, whether or not an ad is
        /// then shown.
        /// </summary>
        public static void ShowAds()
        {
            if((bool)UserData.IsRemoveAds.Value)
            {
                return;
            }    
            {
                int count = (int)showAdsPlayCount.Value;
                count++;
                showAdsPlayCount.Value = count;
                Debug.Log("ShowAds-playCount:" + count);
                var key = "key_last_show_iv_ads_time";
                int prevIvTime =ExtendedPlayerPrefs.GetInt(key);
                int currentTime = GetCurrentSecondTime();
                int dif = currentTime - prevIvTime;
                // Example: the last show was at 1000 and now is 1008, so the difference is 8 and
                // nothing is attempted. The stored time is updated only after an ad actually
                // shows, so failed attempts do not restart the wait.
                if(dif > 10)
                {
                    bool isShowed = false;
                    if (VAdsManager.Instance != null)
                    {
                        // VAdsManager is tried first, and IAdsManager is tried only when it did
                        // not show.
                        isShowed = VAdsManager.Instance.ShowWithPlayCount(null, false);
                        Debug.Log("ShowVAds-isShowed:" + isShowed);
                    }

                    if (!isShowed && IAdsManager.Instance != null)
                    {
                        isShowed = IAdsManager.Instance.ShowWithPlayCount();
                        Debug.Log("AdsUtil-ShowAds-isShowed:" + isShowed);
                    }
                    if (isShowed)
                    {
                        ExtendedPlayerPrefs.SetInt(key, currentTime);
                    }
                }
            }
        }

        public static bool IsAdModBackupMode()
        {
           return (bool)BAdsSettings.IsAdMobBackupMode.Value;
        }

        /// <summary>
        /// Reads the comma-separated list. If its first entry is "all", in any letter case, every
        /// device counts as ignored. Otherwise the local IP must equal one of the entries exactly,
        /// without trimming, and an empty local IP never matches.
        /// </summary>
        public static bool IsIgnoreThisIP()
        {
            string ipsStr = BaseSettings.ListIgnoreIPs.Value.ToString();
            string[] ips = ipsStr.Split(',');
            if(ips.Length > 0)
            {
                if(ips[0].ToLower().Equals("all"))
                {
                    return true;
                }
                string currentIP = BaseUserData.LocalIP.Value.ToString();
                Debug.Log("localIP:" + currentIP);
                if (!currentIP.Equals(string.Empty))
                {
                    return ips.Contains(currentIP);
                }   
            }
            return false;
        }
        /// <summary>
        /// The IP ignore list takes priority over the enable flag here and in the three checks
        /// below.
        /// </summary>
        public static bool IsShowBAds()
        {
            if(IsIgnoreThisIP())
            {
                return false;
            }    
            return (bool)BAdsSettings.IsBAdsEnable.Value;
        }

        public static bool IsShowIAds()
        {
            if (IsIgnoreThisIP())
            {
                return false;
            }    
            return (bool)IAdsSettings.IsIAdsEnable.Value;
        }

        public static bool IsShowVAds()
        {
            if (IsIgnoreThisIP())
            {
                return false;
            }
            return (bool)VAdsSettings.IsVAdsEnable.Value;
        }

        public static bool AdsEnable()
        {
            if (IsIgnoreThisIP())
            {
                return false;
            }
            return (bool)BaseSettings.EnableAds.Value;
        }

    }
}
