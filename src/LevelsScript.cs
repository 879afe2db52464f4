/*
 * Builds a level select screen. On start it reads a saved progress number from PlayerPrefs and
 * hides that many level entries plus one from the front of the levels array. Escape returns to the
 * menu scene. Each public levelN method loads the matching "LevelN" scene and shows a child object
 * named "loading".
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsScript : MonoBehaviour
{
    /// <summary>
    /// Entries are indexed from zero, so levels[0] belongs to the first level; Start reads indices
    /// 0 through the saved progress value.
    /// </summary>
    public GameObject[] levels;
    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the key has never been saved, so on first run the loop still hides
        // levels[0].
        int progress = PlayerPrefs.GetInt("opl");
        // The bound is inclusive, so a saved value of 2 hides indices 0, 1 and 2. The array must
        // hold at least progress + 1 entries or indexing throws.
        for (int i = 0; i <= progress; i++)
        {
            levels[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so holding Escape requests the
        // scene load once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("ManuScene");
        }
    }
    /// <summary>
    /// Each levelN method takes no arguments, which lets a button select one fixed scene name; the
    /// level names are not derived from the levels array.
    /// </summary>
    public void level1()
    {
        // The scene is requested before the loading object is shown.
        Application.LoadLevel("Level1");
        // transform.Find only looks under this object's transform, so a child named "loading" must
        // exist here; if it is missing, Find returns null and SetActive throws.
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level2()
    {
        Application.LoadLevel("Level2");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level3()
    {
        Application.LoadLevel("Level3");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level4()
    {
        Application.LoadLevel("Level4");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level5()
    {
        Application.LoadLevel("Level5");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level6()
    {
        Application.LoadLevel("Level6");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level7()
    {
        Application.LoadLevel("Level7");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level8()
    {
        Application.LoadLevel("Level8");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level9()
    {
        Application.LoadLevel("Level9");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level10()
    {
        Application.LoadLevel("Level10");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level11()
    {
        Application.LoadLevel("Level11");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level12()
    {
        Application.LoadLevel("Level12");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level13()
    {
        Application.LoadLevel("Level13");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level14()
    {
        Application.LoadLevel("Level14");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level15()
    {
        Application.LoadLevel("Level15");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level16()
    {
        Application.LoadLevel("Level16");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level17()
    {
        Application.LoadLevel("Level17");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level18()
    {
        Application.LoadLevel("Level18");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level19()
    {
        Application.LoadLevel("Level19");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level20()
    {
        Application.LoadLevel("Level20");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level21()
    {
        Application.LoadLevel("Level21");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level22()
    {
        Application.LoadLevel("Level22");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level23()
    {
        Application.LoadLevel("Level23");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level24()
    {
        Application.LoadLevel("Level24");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level25()
    {
        Application.LoadLevel("Level25");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level26()
    {
        Application.LoadLevel("Level26");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level27()
    {
        Application.LoadLevel("Level27");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level28()
    {
        Application.LoadLevel("Level28");
        transform.Find("loading").gameObject.SetActive(true);
    }
    public void level29()
    {
        Application.LoadLevel("Level29");
        transform.Find("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// level30 is the last handler, so scene names run from "Level1" to "Level30" and each must be
    /// in the build settings to load.
    /// </summary>
    public void level30()
    {
        Application.LoadLevel("Level30");
        transform.Find("loading").gameObject.SetActive(true);
    }
}
