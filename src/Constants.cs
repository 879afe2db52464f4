using UnityEngine;

public class Constants : MonoBehaviour {

	
	public static int rewardValue = 0;

	//Game over scenario for Rewarded ads

	public static int gameOverScenario;

	//Coins 

	public const string Coins = "COINS";
	
	void Start () {
		
	}

	/// <summary>
	/// Coins are stored in PlayerPrefs under the COINS key; a missing key reads as 0.
	/// </summary>
	public static int GetCoinValue()
	{
		return PlayerPrefs.GetInt(Coins,0);
	}
	public static void SetCoinValue(int value)
	{
		PlayerPrefs.SetInt(Coins,value);
	}

	
	// Update is called once per frame
	void Update () {
		
	}

}
