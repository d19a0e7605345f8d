/*
 * Drives ad display from app lifecycle events. Once the object starts it requests a banner. When a
 * match ends it hands off to AdsUtil.ShowAds. On pause and resume it times how long the app was in
 * the background and may show an interstitial through IAdsManager.ShowOnStart.
 */
using UnityEngine;

namespace ServiceManager
{
    public class AdsManager : MonoBehaviour
    {
        /// <summary>
        /// Seconds from AdsUtil.GetCurrentSecondTime, taken on the last pause.
        /// </summary>
        private int lastOnApplicationPause;

        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public int onStartRequestAdTimeout = 3;
        private bool isOnStart = true;

        private void Awake()
        {
            if (FindObjectsOfType(typeof(LoadService)).Length > 1)
            {
                Destroy(gameObject);
            }
            // Keeps this object across scene loads, so the EndMatch subscription and the pause
            // timestamp survive scene changes.
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            if (BAdMobWrapper.Instance != null)
            {
                BAdMobWrapper.Instance.RequestBanner();
            }
        }

        private void OnEnable()
        {
            // Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled or destroyed
            // object from getting EndMatch callbacks.
            EventManager.EndMatch += OnEndMatch;
        }

        private void OnDisable()
        {
            EventManager.EndMatch -= OnEndMatch;
        }

        private void OnEndMatch()
        {
            AdsUtil.ShowAds();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                lastOnApplicationPause = AdsUtil.GetCurrentSecondTime();
            }
            else if (!(bool)UserData.IsRemoveAds.Value)
            {
                // Skips only the first resume, and only while ads are not removed; when ads are
                // removed, the flag stays true.
                if (isOnStart)
                {
                    isOnStart = false;
                    return;
                }

                int seconds = (int)BaseSettings.BackroundMinimumTime.Value;
                // A setting of zero or less turns this off. Example: the setting is 30, the pause
                // was at 1000 and the resume at 1040, so 40 > 30 and the ad shows.
                if (seconds > 0 && AdsUtil.GetCurrentSecondTime() - lastOnApplicationPause > seconds)
                {
                    Debug.Log("OnBackround counted");
                    IAdsManager.Instance.ShowOnStart();
                }
                else
                {
                    Debug.Log("OnBackround count canceled");
                }
            }
        }
    }
}
