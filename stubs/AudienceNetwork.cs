// Stand-in for Audience Network's rewarded video: no ad network here. A load is answered on a later
// frame through the object given to Register; Show prints the video and plays it to its end at once.
using System;
using System.Collections;
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    public class RewardData
    {
        public string UserId;
        public string Currency;
    }

    public class RewardedVideoAd
    {
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad, RewardedVideoAdWillLogImpression,
            RewardedVideoAdDidClick, RewardedVideoAdDidSucceed, RewardedVideoAdDidFail,
            rewardedVideoAdDidClose, rewardedVideoAdActivityDestroyed;
        public FBRewardedVideoAdBridgeErrorCallback RewardedVideoAdDidFailWithError;

        readonly string placementId;
        GameObject owner;
        bool loaded, disposed;

        public RewardedVideoAd(string placementId) : this(placementId, null) { }
        public RewardedVideoAd(string placementId, RewardData rewardData) { this.placementId = placementId; }

        public void Register(GameObject gameObject) => owner = gameObject;

        public void LoadAd() => owner.GetComponent<MonoBehaviour>().StartCoroutine(Answer());

        IEnumerator Answer()
        {
            yield return null;
            if (disposed) yield break;
            loaded = true;
            RewardedVideoAdDidLoad?.Invoke();
        }

        public bool Show()
        {
            if (!loaded || disposed) return false;
            loaded = false;
            Console.WriteLine("[ad] rewarded video " + placementId);
            RewardedVideoAdWillLogImpression?.Invoke();
            rewardedVideoAdDidClose?.Invoke();
            return true;
        }

        public void Dispose() => disposed = true;
    }
}
