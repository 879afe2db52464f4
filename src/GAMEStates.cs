using UnityEngine;

public class GAMEStates : MonoBehaviour {

	public GameObject pausePanel;
	public GameObject objectivePanel;

	//Shows or hides the pause panel and stops or restarts game time

	public void ispause(bool pause)
	{
		pausePanel.SetActive(pause);
		Time.timeScale = pause ? 0 : 1;
	}

	//Game time runs again, so a level reloaded from the pause panel is not frozen

	public void resetvalue()
	{
		Time.timeScale = 1;
	}

	public void isobjpanel()
	{
		objectivePanel.SetActive(true);
	}

	public void isobjpanelfals()
	{
		objectivePanel.SetActive(false);
	}
}
