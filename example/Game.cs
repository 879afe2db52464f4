// Does the Unity player's part: builds each scene of the build list from the scripts, with the values a
// scene would set, runs the frames and takes the player's commands, one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Build list in index order: ManuScene 0, SceneSelection 1, Level1 to Level30 at 2 to 31, and
    /// NativeAdScene 32, so there are 32 entries and Level1 shows as build index 2.
    /// </summary>
    public static readonly string[] Scenes = new[] { "ManuScene", "SceneSelection" }
        .Concat(Enumerable.Range(1, 30).Select(i => "Level" + i)).Append("NativeAdScene").ToArray();

    /// <summary>
    /// Engine.Start destroys whatever an earlier Game left running, loads Scenes[0] (ManuScene)
    /// through Build and runs one frame, so a new Game always starts from the menu.
    /// </summary>
    public Game() => Engine.Start(Scenes, Build);

    static void Main()
    {
        var game = new Game();
        // Commands run until standard input ends, when ReadLine gives null; only then does
        // PlayerPrefs.Save write the values back to the file.
        for (string line; (line = Console.ReadLine()) != null;) game.Command(line);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Engine.Load calls this with Engine.building set, so no script wakes while the scene is
    /// assembled; afterwards Load wakes the new active roots. Objects made with active false
    /// (Camera2, the panels, GameOver) stay asleep until something enables them.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "ManuScene")
        {
            new GameObject("Menu").AddComponent<ManuSceneScript>();
            var intro = new GameObject("Intro");
            intro.AddComponent<Animation>();
            var cameras = intro.AddComponent<MainmenuCam2>();
            cameras.cam1 = new GameObject("Camera1", intro);
            cameras.cam2 = new GameObject("Camera2", intro, false);
            cameras.cam1.AddComponent<Camera>();
            cameras.cam2.AddComponent<Camera>();
            new GameObject("Ads").AddComponent<RewardedVideoAdTest>().rewardedVideoId = "YOUR_PLACEMENT_ID";
        }
        else if (scene == "SceneSelection")
        {
            var episodes = new GameObject("Episodes").AddComponent<GameOverRewarded>();
            episodes.rewardedPanel = new GameObject("RewardedPanel", episodes.gameObject, false);
            episodes.noAdsPanel = new GameObject("NoAdsPanel", episodes.gameObject, false);
            episodes.secondEpisode = new GameObject("SecondEpisode", episodes.gameObject);
            episodes.secondEpisode.AddComponent<Button>().interactable = false;
            episodes.COINtEXT = new GameObject("Coins", episodes.gameObject).AddComponent<Text>();
            var levels = new GameObject("Levels").AddComponent<LevelsScript>();
            new GameObject("loading", levels.gameObject, false);
            levels.levels = new GameObject[30];
            // Button i is named "Level" + (i + 1) and gets CurrValue i and a child "Lock" kept in
            // levels[i]; for example, i = 0 gives button "Level1", CurrValue 0 and levels[0].
            for (int i = 0; i < 30; i++)
            {
                var button = new GameObject("Level" + (i + 1), levels.gameObject);
                button.AddComponent<LevelLockingCheck>().CurrValue = i;
                levels.levels[i] = new GameObject("Lock", button);
            }
        }
        else if (scene.StartsWith("Level"))
        {
            // Every Level scene gets these same objects; NativeAdScene matches no branch and loads
            // empty.
            var hud = new GameObject("HUD");
            hud.AddComponent<ButtonsRaycasting>();
            var states = hud.AddComponent<GAMEStates>();
            states.pausePanel = new GameObject("PausePanel", hud, false);
            states.objectivePanel = new GameObject("ObjectivePanel", hud);
            var objective = new GameObject("Objective", states.objectivePanel);
            objective.AddComponent<Text>().text = "Objective of this level";
            objective.AddComponent<ObjectiveTextTyper>().clip = new AudioClip();
            var camera = new GameObject("Main Camera");
            camera.AddComponent<Camera>();
            camera.AddComponent<PinchZoom>();
            // Both roots start off; ShowFailureStatus on GameOver wakes only when a command
            // enables GameOver.
            var levelFailed = new GameObject("LevelFailed", null, false);
            new GameObject("GameOver", null, false).AddComponent<ShowFailureStatus>().levelFail = levelFailed;
        }
    }

    // One command of the player's; the game then runs a frame, and one more for a scene loaded in it.
    public void Command(string line)
    {
        // Empty entries are dropped, so "enable Main   Camera" still gives the name "Main Camera".
        // A blank line leaves words empty and returns before the switch.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = string.Join(" ", words.Skip(1));
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "show":
                var scene = SceneManager.GetActiveScene();
                Console.WriteLine(scene.name + " (" + scene.buildIndex + ")");
                foreach (var root in Engine.Objects.Where(o => o.transform.parent == null)) Show(root.transform, "  ");
                return;
            case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                // The frame count is seconds / (1/60), rounded: "wait 0.1" runs 6 frames and "wait
                // 1.9" runs 114. A negative or NaN value runs none, and no extra frame follows.
                for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
                return;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                // Engine.Frame clears Input.key at its end, so the key counts for exactly one
                // frame.
                Input.key = key;
                break;
            // The first touch sits at the origin without moving; the second is at x = to and moved
            // by to − from. So "pinch 200 180" gives a finger distance that went from 200 to 180
            // within one frame.
            case "pinch" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float from)
                    && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float to):
                Input.touches = new[] { new Touch(), new Touch { position = new Vector2(to, 0), deltaPosition = new Vector2(to - from, 0) } };
                break;
            case "enable" or "disable" when Find(name) is GameObject target:
                target.SetActive(words[0] == "enable");
                break;
            // All words between the first and the last form the object name, and the last word is
            // the method. Count visits every script, so each one with a parameterless method of
            // that name is called. If none has it, nothing else happens and no frame runs.
            case "press" when words.Length > 2 && Find(string.Join(" ", words[1..^1])) is GameObject button:
                if (button.GetComponents<MonoBehaviour>().Count(script => Engine.Call(script, words[^1])) == 0)
                {
                    Console.WriteLine(words[^1] + ": no such button on " + button.name);
                    return;
                }
                break;
            // A guarded case whose check fails, such as an unparsable number or an unknown object,
            // also lands here and runs no frame.
            default:
                Console.WriteLine("unknown command or object: " + line);
                return;
        }
        // A scene load requested during the frame runs at the end of Frame. The second frame lets
        // the new scene's Start methods run before the next command.
        int loads = Engine.Loads;
        Engine.Frame();
        if (Engine.Loads != loads) Engine.Frame();
    }

    /// <summary>
    /// Gives the first match in creation order, or null, which the guarded cases then treat as a
    /// failed match.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Prints the tree depth-first and adds two spaces of indent per level. "(off)" reflects
    /// activeSelf only, so a child under an off parent can print without it.
    /// </summary>
    static void Show(Transform transform, string indent)
    {
        var gameObject = transform.gameObject;
        string line = indent + gameObject.name + (gameObject.activeSelf ? "" : " (off)");
        if (gameObject.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (gameObject.GetComponent<Button>() is Button button) line += button.interactable ? " [interactable]" : " [not interactable]";
        if (gameObject.GetComponent<Camera>() is Camera camera)
        {
            line += camera.orthographic ? " size " + camera.orthographicSize : " field of view " + camera.fieldOfView;
        }
        Console.WriteLine(line);
        foreach (Transform child in transform) Show(child, indent + "  ");
    }
}
