/*
 * Runs the main menu. On start it clears any pause and shows a banner ad. Buttons load scene
 * selection, open store pages or show the next interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ManuSceneScript : MonoBehaviour {
    /// <summary>
    /// Static, so the rotation position survives scene reloads.
    /// </summary>
    public static int AddCounter = 0;

    void Start() {
        // Time.timeScale persists across scene loads, so this undoes any pause left by a previous
        // scene.
        Time.timeScale = 1;
        ConsoliAds.Instance.ShowBanner(0);
    }

    public void Ads() {
        // Cycles interstitial slots 0, 1, 2, 3 and then back to 0 on the fifth call; any other
        // counter value shows nothing.
        if (AddCounter == 0) {
            ConsoliAds.Instance.ShowInterstitial(0);
            AddCounter++;
        } else if (AddCounter == 1) {
            ConsoliAds.Instance.ShowInterstitial(1);
            AddCounter++;

        } else if (AddCounter == 2) {
            ConsoliAds.Instance.ShowInterstitial(2);
            AddCounter++;
        } else if (AddCounter == 3) {
            ConsoliAds.Instance.ShowInterstitial(3);
            AddCounter = 0;
        }

    }


    void Update() {

        if (Input.GetKeyDown(KeyCode.Escape)) {
        }
    }

    public void play() {
        // The scene must be listed in the build settings for this name to load.
        Application.LoadLevel("SceneSelection");

    }

    public void More() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio+Production");
    }

    public void rate() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.ultimate.clan.attack.wild.lion");
    }
}
