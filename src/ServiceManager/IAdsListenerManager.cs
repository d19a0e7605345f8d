/*
 * Keeps a list of IAdsListener objects and passes each ad event on to them. Callers register with
 * AddListener, and each On* method then calls the same-named method on every registered listener
 * in registration order. Duplicates are rejected through IndexOf, which uses the listener's
 * equality, so a listener gets each event once.
 */
using UnityEngine;
using BiHub.Data;
using System.Collections.Generic;

namespace ServiceManager
{
    class IAdsListenerManager
    {
        private List<IAdsListener> _IAdsListeners = new List<IAdsListener>();

        /// <summary>
        /// Returns true only when the listener was appended; returns false when an equal listener
        /// is already registered, leaving the list unchanged.
        /// </summary>
        public bool AddListener(IAdsListener listener)
        {
            if (_IAdsListeners.IndexOf(listener) == -1)
            {
                _IAdsListeners.Add(listener);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the first equal entry, which is the only one, since AddListener blocks
        /// duplicates; returns false when the listener is absent.
        /// </summary>
        public bool RemoveListener(IAdsListener listener)
        {
            Debug.Log("RemoveListener-RemoveListener-count:" + _IAdsListeners.Count);
            int index = _IAdsListeners.IndexOf(listener);
            if (index != -1)
            {
                _IAdsListeners.RemoveAt(index);
                Debug.Log("IAdsListeners-RemoveListener: success");
                return true;
            }
            Debug.Log("IAdsListeners-AddListener: this listener do not exist");
            return false;
        }

        public void ClearListener()
        {
            _IAdsListeners.Clear();
            Debug.Log("IAdsListeners-ClearListener");
        }

        /// <summary>
        /// If a listener adds or removes listeners inside its callback, the list changes during the
        /// foreach and List enumeration throws InvalidOperationException. An exception from one
        /// listener also stops delivery to the listeners after it; the same holds for every On*
        /// method here.
        /// </summary>
        public void OnInit(IAdsType type, bool success)
        {
            foreach (IAdsListener listener in _IAdsListeners)
            {
                listener.OnInit(type, success);
            }
        }

        public void OnAdFailedToLoad(IAdsType type, string message)
        {
            foreach (IAdsListener listener in _IAdsListeners)
            {
                listener.OnAdFailedToLoad(type, message);
            }
        }

        public void OnClosed(IAdsType type)
        {
            foreach (IAdsListener item in _IAdsListeners)
            {
                item.OnClosed(type);
            }
        }

        public void OnOpened(IAdsType type)
        {
            foreach (IAdsListener item in _IAdsListeners)
            {
                item.OnOpened(type);
            }
        }

    }
}
