/*
 * Shows levelFail each time this object is enabled: in build index 2 only once the shared static
 * count Constants.gameOverScenario reaches 3, and in higher indexes every time; showing it resets
 * the count to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowFailureStatus : MonoBehaviour {

	public GameObject levelFail;

    private void OnEnable()
    {

        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            Constants.gameOverScenario++;
        }

        if (Constants.gameOverScenario == 3)
        {
            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                levelFail.SetActive(true);
                Constants.gameOverScenario = 0;
            }
            
        }

        // Build index 2 never enters this branch, so its partial count carries over between
        // enables.
        if (SceneManager.GetActiveScene().buildIndex > 2)
        {
            levelFail.SetActive(true);
            Constants.gameOverScenario = 0;
        }

    }
}
