/*
 * Holds a registry of VAdsListener objects that works like IAdsListenerManager. AddListener and
 * RemoveListener keep the list free of duplicates, and OnVideoStarted and OnVideoFinished pass
 * their arguments unchanged to each registered listener in registration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BiHub.Data;

namespace ServiceManager
{
     class VAdsListenerManager
    {

        private List<VAdsListener> vAdsListeners = new List<VAdsListener>();

        /// <summary>
        /// Returns false, adding nothing, when an equal listener is already present.
        /// </summary>
        public bool AddListener(VAdsListener listener)
        {
            if (vAdsListeners.IndexOf(listener) == -1)
            {
                vAdsListeners.Add(listener);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true after removing the single matching entry, or false when none matches.
        /// </summary>
        public bool RemoveListener(VAdsListener listener)
        {
            Debug.Log("RemoveListener-RemoveListener-count:" + vAdsListeners.Count);
            int index = vAdsListeners.IndexOf(listener);
            if (index != -1)
            {
                vAdsListeners.RemoveAt(index);
                Debug.Log("VAdsListener-RemoveListener: success");
                return true;
            }
            Debug.Log("RemoveListener-RemoveListener: this listener do not exist");
            return false;
        }

        public void ClearListener()
        {
            vAdsListeners.Clear();

            Debug.Log("VAdsListener-ClearListener");
        }

        /// <summary>
        /// finish and hasReward are passed through unchanged. A listener that changes the
        /// registration list during this loop makes the enumeration throw, and an exception from
        /// one listener skips the rest.
        /// </summary>
        public void OnVideoFinished(VAdsType type, bool finish, bool hasReward)
        {
            foreach (var listener in vAdsListeners)
            {
                listener.OnVideoFinished(type, finish, hasReward);
            }
        }

        public void OnVideoStarted(VAdsType type, bool hasReward)
        {
            foreach (var listener in vAdsListeners)
            {
                listener.OnVideoStarted(type, hasReward);
            }
        }
    }
}
