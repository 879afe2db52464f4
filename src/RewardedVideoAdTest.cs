using UnityEngine;
using AudienceNetwork;
using UnityEngine.SceneManagement;

// This script shows an example of how to use the rewarded video APIs.
// It loads a rewarded video and provides buttons for showing and hiding the ad.
public class RewardedVideoAdTest : MonoBehaviour {

    public static RewardedVideoAdTest instance = null;

    private LevelsScript ls;

    private GameOverRewarded GOR;


    public static bool isVideoPlayed;


    public RewardedVideoAd rewardedVideoAd;
    public bool isLoaded;
    public bool isADLoaded;
    public bool didClose;

    public string rewardedVideoId;

    #region Delegates
    private static FBRewardedVideoAdBridgeErrorCallback rewardedVideoAdDidFailWithError;
    private static FBRewardedVideoAdBridgeCallback rewardedVideoAdDidLoad;
    private static FBRewardedVideoAdBridgeCallback rewardedVideoAdWillLogImpression;
    private static FBRewardedVideoAdBridgeCallback rewardedVideoAdDidClick;
    #endregion

    /// <summary>
    /// The first instance keeps itself and survives scene loads, so ad state carries across scenes;
    /// later copies destroy their GameObject.
    /// </summary>
    void Awake()
    {
        //Check if instance already exists
        if (instance == null)

            //if not, set instance to this
            instance = this;

        //If instance already exists and it's not this:
        else if (instance != this)

            //Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of this object.
            Destroy(gameObject);

        //Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(gameObject);
    }



    // Load a rewarded video ad.
    public void LoadRewardedVideo()
    {
        // Create the rewarded video unit with a placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your game.
        rewardedVideoAd = new RewardedVideoAd(rewardedVideoId);

        // For S2S validation you can create the rewarded video unit with the RewardData object and user ID
        // Create the ad object.
        // Example:
        RewardData rewardData = new RewardData();
        rewardData.UserId = "USER_ID";
        rewardData.Currency = "REWARD_ID";
        RewardedVideoAd rewardedVideoAdWithData = new RewardedVideoAd(rewardedVideoId, rewardData);
        // The example object is never registered or shown, so it is disposed at once to free its native memory.
        rewardedVideoAdWithData.Dispose();


        // Set delegates for get called when the rewarded video are loaded and fail to load.
        rewardedVideoAd.Register(this.gameObject);

        // Set delegates for get called when the rewarded video are loaded.
        rewardedVideoAd.RewardedVideoAdDidLoad = delegate () {
            Debug.Log("RewardedVideo ad loaded.");
            this.isLoaded = true;
            this.didClose = false;
           
        };

        rewardedVideoAd.RewardedVideoAdDidFailWithError = delegate (string error) {
            Debug.Log("RewardedVideo ad failed to load with error: " + error);
        };

        // Coins are granted on impression, not on close or server validation, and only for ads
        // shown with rewardValue 2 on scene index 1.
        rewardedVideoAd.RewardedVideoAdWillLogImpression = delegate () {

            isADLoaded = true;

            if (Constants.rewardValue == 2)
            {
                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    isADLoaded = true;
                    // GOR is looked up each frame by Update while scene index 1 is active.
                    GOR.GiveRewardLevel();
                    // Resetting to 0 stops a second grant for the same ad.
                    Constants.rewardValue = 0;

                }

            }




            Debug.Log("RewardedVideo ad logged impression.");
        };

        rewardedVideoAd.RewardedVideoAdDidClick = delegate () {
            Debug.Log("RewardedVideo ad clicked.");
        };
        // Set up S2S validation callbacks
        rewardedVideoAd.RewardedVideoAdDidSucceed = delegate () {
            Debug.Log("Rewarded video ad validated by server");
        };
        rewardedVideoAd.RewardedVideoAdDidFail = delegate () {
            Debug.Log("Rewarded video ad not validated, or no response from server");
        };
        // For S2S validation you need to register the following two callback
        rewardedVideoAd.rewardedVideoAdDidClose = delegate () {
            Debug.Log("Rewarded video ad did close.");
            // didClose lets the activity-destroyed callback tell a normal close from an ad left
            // without closing.
            didClose = true;
            if (rewardedVideoAd != null)
            {
                // The closed ad is disposed to free its native memory; LoadRewardedVideo creates a
                // new one.
                rewardedVideoAd.Dispose();
            }
        };
        rewardedVideoAd.rewardedVideoAdActivityDestroyed = delegate () {
            if (!didClose)
            {
                Debug.Log("Rewarded video activity destroyed without being closed first.");
                Debug.Log("Game should resume. User should not get a reward.");
            }
        };


        // Initiate the request to load the ad.
        rewardedVideoAd.LoadAd();
    }


    void Update()
    {
        // GOR is refreshed every frame here because this object persists across loads while the
        // scene's GameOverRewarded is recreated.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            GOR = FindObjectOfType<GameOverRewarded>();
        }
    }


    // Show rewarded video. You can call this method later, not just after the callback RewardedVideoAdDidLoad.
    public void ShowRewardedVideo()
    {
        if (isLoaded)
        {
            // Showing requires a completed load; clearing isLoaded blocks showing the same ad
            // twice.
            rewardedVideoAd.Show();
            isLoaded = false;
            // timeScale 1 resumes game time in case it was paused before the ad.
            Time.timeScale = 1;
        }
        else
        {

        }
    }
    // Be sure to dispose it where it's not used anymore, as it can cause for leaks native memory.
    void OnDestroy()
    {
        // The native ad must be disposed here too, or its native memory is not freed.
        if (rewardedVideoAd != null)
        {
            rewardedVideoAd.Dispose();
        }
        Debug.Log("RewardedVideoAdTest was destroyed!");

    }


    //load Native ad for the first scene

    public void NextScene()
    {
        SceneManager.LoadScene("NativeAdScene");
    }



}
