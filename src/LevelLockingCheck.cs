using UnityEngine;
using UnityEngine.UI;

public class LevelLockingCheck : MonoBehaviour {

	public int CurrValue;
	public bool isCurrentLevelLocked ;
	
	// Use this for initialization
	void Start () {
		
		// The level counts as unlocked when the saved opl value is at least CurrValue; a missing
		// key reads as 0.
		if(PlayerPrefs.GetInt("opl") >= CurrValue)
		{
            Debug.Log ("True");
			isCurrentLevelLocked = false;
		}
		else
        {
            Debug.Log ("Its greater");
			isCurrentLevelLocked = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log ("Value is " + PlayerPrefs.GetInt("opl"));
		
	}
}
