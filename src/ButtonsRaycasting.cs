/*
 * Handles UI button actions by forwarding pause, resume and panel switches to the GAMEStates
 * component on the same object, while restart, menu and next first show an interstitial from a
 * rotating slot; restart and menu also reset state and then load a scene.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public class ButtonsRaycasting : MonoBehaviour
{
    public static int Counter = 0;
    /// <summary>
    /// Static, so the rotation position is shared by every instance and survives scene reloads.
    /// </summary>
    public static int AddCounter = 0;

    Ray ray;
    RaycastHit hit;
	
	// Update is called once per frame
	void Update ()
    {
	}
    /// <summary>
    /// Cycles through slots 0, 1, 2, 3 and wraps, so AddCounter 3 shows slot 3 and resets to 0; any
    /// other value shows nothing.
    /// </summary>
    public void Ads()
    {
        if (AddCounter == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(0);
            AddCounter++;
        }
        else if (AddCounter == 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
            AddCounter++;
        }
        else if (AddCounter == 2)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
            AddCounter++;
        }
        else if (AddCounter == 3)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
            AddCounter = 0;
        }
    }
    void Start()
    {

    }
    public void Pause()
    {

        GetComponent<GAMEStates>().ispause(true);

    }
    public void Resume()
    {
        GetComponent<GAMEStates>().ispause(false);
    }
    public void Restart()
    {
        Ads();
        GetComponent<GAMEStates>().resetvalue();
        Application.LoadLevel(Application.loadedLevelName);
    }
    public void Menuscene()
    {
        Ads();
        GetComponent<GAMEStates>().resetvalue();
        // Loads a scene by this exact name string.
        Application.LoadLevel("ManuScene");
    }
    public void Next()
    {
        Ads();
        GetComponent<GAMEStates>().isobjpanel();
    }
    /// <summary>
    /// Unlike Next, this shows no ad.
    /// </summary>
    public void Nextobj()
    {
        GetComponent<GAMEStates>().isobjpanelfals();
    }
}
