using AudienceNetwork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverRewarded : MonoBehaviour {


	public GameObject rewardedPanel;
	public GameObject noAdsPanel;
	public GameObject secondEpisode;

	private bool isUnlocked;
	public Text COINtEXT;
	
	// Use this for initialization
	void Start () {
        RewardedVideoAdTest.instance.LoadRewardedVideo();
	}

	/*Rewarded video ad with the very first scene i.e the levels scene*/

	//Button Function to hide the rewarded ads Panel

	public void HideRewarded()
	{
		rewardedPanel.SetActive(false);
	}

	// Update is called once per frame
	void Update () {

		COINtEXT.text = "" + Constants.GetCoinValue();

		// isUnlocked makes this run only once, when saved coins first reach 1000 or more.
		if(isUnlocked == false && Constants.GetCoinValue() >= 1000)
		{
			secondEpisode.GetComponent<Button>().interactable = true;
			isUnlocked = true;
		}
		
	}
	//Button function to show the ad on the graveyard scene

	public void ShowRewardedLevel()
	{
		if(RewardedVideoAdTest.instance.isLoaded == true)
		{
			// Value 2 tells the impression callback to grant coins for this ad, but only on scene
			// index 1.
			Constants.rewardValue = 2;
			rewardedPanel.SetActive(false);
			RewardedVideoAdTest.instance.ShowRewardedVideo();
			// A new ad is requested right after showing, so a later press can find one ready.
			RewardedVideoAdTest.instance.LoadRewardedVideo();
			RewardedVideoAdTest.instance.isLoaded = false;
		}
		else if(RewardedVideoAdTest.instance.isLoaded == false)
		{
			noAdsPanel.SetActive(true);
		}
	}

	//Button function to lock the levels

	public void SecondMode()
	{
		// The rewarded panel is offered only while the second episode button is still not
		// interactable.
		if (secondEpisode.GetComponent<Button>().interactable == false)
		{
			rewardedPanel.SetActive(true);
		}
		else
			return;
	}

	//Give reward after the ad being played is completed 

	public void GiveRewardLevel()
	{
		// isADLoaded is set by the impression callback; clearing it gives 500 coins once per
		// impression, e.g. 600 becomes 1100 and unlocks the episode.
		if (RewardedVideoAdTest.instance.isADLoaded == true)
		{
			Constants.SetCoinValue(Constants.GetCoinValue() + 500);
			RewardedVideoAdTest.instance.isADLoaded = false;
		}
		else if (RewardedVideoAdTest.instance.isADLoaded == false)
		{
			noAdsPanel.SetActive(true);
		}
	}

	//Disables no ads panel

	public void DisableNoAds()
	{
		noAdsPanel.SetActive(false);

	}

	//Give reward for value being changed in between

	public void GiveRewardLevelValue()
	{
		if (RewardedVideoAdTest.instance.isADLoaded == true)
		{
			Constants.SetCoinValue(Constants.GetCoinValue() + 500);
			RewardedVideoAdTest.instance.isADLoaded = false;
		}
		else if (RewardedVideoAdTest.instance.isADLoaded == false)
		{
			noAdsPanel.SetActive(true);
		}
	}
}
