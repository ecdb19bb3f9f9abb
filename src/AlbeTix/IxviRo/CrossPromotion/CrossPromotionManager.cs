/*
 * Keeps one persistent list of cross-promotion ads, parsed from a '#'-separated string, and hands
 * them out one at a time to a callback the caller supplies. SetAds fills the list.
 * GetNextAd(callback) registers a one-shot callback and delivers the ad at the current position
 * only if that ad reports itself available; otherwise the callback waits. ImageDownloadedCallback
 * is the other trigger: it drops the ad at the download position if that ad is unavailable, or
 * moves past it if it is available, and then retries delivery. Delivery and download each keep
 * their own index into the same list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AlbeTix.IxviRo.CrossPromotion
{
    public class CrossPromotionManager : MonoBehaviour
    {
        private List<CrossPromotionAd> _adsList;
        /// <summary>
        /// Position of the next ad to deliver; it only moves forward, except when RestartAdSequence
        /// sets it back to zero.
        /// </summary>
        private int                    _currentIndex;
        /// <summary>
        /// Position of the ad whose image is expected next; it stays put when that ad is removed,
        /// because the following ad shifts into its slot.
        /// </summary>
        private int                    _downloadIndex;
        private bool                   _imagesDownloadStarted;
        /// <summary>
        /// Pending receiver; it is cleared after one delivery, so each GetNextAd(callback) call
        /// yields at most one ad.
        /// </summary>
        private GetNextAdDelegate      _getNextAdCallback;

        public bool isInBubbleMode;
        private bool isInitialized;

        private static CrossPromotionManager s_instance;

        /// <summary>
        /// The first instance becomes the shared one and survives scene loads; any later copy
        /// destroys its whole GameObject, so only one ad list exists.
        /// </summary>
        void Awake()
        {
            if (s_instance == null)
            {
                s_instance = this;
                DontDestroyOnLoad(gameObject);

                Initialize();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private void Initialize()
        {
            isInitialized = false;
            _adsList    = new List<CrossPromotionAd>();
            isInBubbleMode = false;
        }
        public bool IsInitialized
        {
          get { return isInitialized; }
          set { isInitialized = value; }
        }

        /// <summary>
        /// Expects the count first, then that many image-URL/package pairs:
        /// "2#a.png#pkgA#b.png#pkgB" gives two ads. A non-numeric count or too few fields throws,
        /// and the exception is caught and logged; ads added before the failure stay in the list
        /// and IsInitialized stays false. Each call appends to the list without clearing it.
        /// </summary>
        public void SetAds(string crossPromotionString)
        {
            try
            {
                char [] delimiterChars = { '#' };
                string[] strings = crossPromotionString.Split(delimiterChars);

                int idx = 0;
                int adCount = Int32.Parse(strings[idx]);
                idx++;

                for (int i=0; i<adCount; ++i)
                {
                    string imageUrl = strings[idx];
                    idx++;
                    string pkg = strings[idx];
                    idx++;

                    CrossPromotionAd ad = new CrossPromotionAd(pkg, imageUrl);
                    _adsList.Add(ad);
                    Debug.Log("IxviRo - Ad correclty added to crossPromotion ads list");
                }

                isInitialized = true;
            }
            catch (Exception exception)
            {
                Debug.Log("IxviRo - Error parsing cross promotion ads: " + exception.ToString());
            }
        }

        public int AdsDownloaded
        {
             get { return (_downloadIndex + 1); }
        }

        /// <summary>
        /// Removing an unavailable ad instead of advancing keeps _downloadIndex on the next untried
        /// ad, which has moved into the same slot.
        /// </summary>
        public void ImageDownloadedCallback()
        {
            if (!_adsList[_downloadIndex].IsAvailable())
            {
                _adsList.RemoveAt(_downloadIndex);
            }
            else
            {
                _downloadIndex++;
            }

            // A waiting callback may now be served if the ad at _currentIndex has just become
            // available.
            GetNextAd();
            DownloadNextAdImage();
        }

        private void DownloadNextAdImage()
        {
            if (_downloadIndex < _adsList.Count)
            {
            }
        }

        private void GetNextAd()
        {
            // Nothing is delivered when no callback waits, the sequence is exhausted, or the
            // current ad is not yet available; in those cases the callback stays registered for a
            // later retry.
            if (_getNextAdCallback != null && _currentIndex < _adsList.Count && _adsList[_currentIndex].IsAvailable())
            {
                int adIndex = _currentIndex;
                _currentIndex++;

                _getNextAdCallback(_adsList[adIndex]);
                _getNextAdCallback = null;
            }
        }

        /// <summary>
        /// The first call starts the image download sequence once; a new callback replaces any
        /// callback still pending.
        /// </summary>
        public void GetNextAd(GetNextAdDelegate callback)
        {
            if (!_imagesDownloadStarted)
            {
                _imagesDownloadStarted = true;
                DownloadNextAdImage();
            }

            _getNextAdCallback = callback;
            GetNextAd();
        }

        /// <summary>
        /// Only rewinds delivery; the download position and the list are left as they are, so ads
        /// already removed as unavailable are not offered again.
        /// </summary>
        public void RestartAdSequence()
        {
            _currentIndex = 0;
        }

        public void ExitBubbleMode()
        {
            // Simulates a touch followed by a release on every CrossPromotionController found in
            // the scene.
            CrossPromotionController[] controllers = GameObject.FindObjectsOfType<CrossPromotionController>();
            foreach (CrossPromotionController c in controllers)
            {
               c.OnBackgroundTouch();
               c.OnBackgroundRelease();
            }
        }

        public delegate void GetNextAdDelegate(CrossPromotionAd crossPromotionAd);

        /// <summary>
        /// Returns null until some instance has run Awake.
        /// </summary>
        public static CrossPromotionManager GetInstance()
        {
            return s_instance;
        }
    }

}
