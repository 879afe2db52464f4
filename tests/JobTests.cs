/*
 * Plays the example game through Game.Command and checks the scenes, objects, PlayerPrefs values
 * and console output that the scripts leave behind. For each test, the constructor captures
 * standard output, discards standard error and builds a new Game, which restarts the engine in
 * ManuScene. The engine, PlayerPrefs, Time.timeScale and the scripts' static counters are
 * process-wide statics, so the assembly attribute turns off parallel runs, and several tests set
 * the values they depend on first. Assertions either search the printed lines, such as ad slots
 * and opened addresses, or look objects up by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew in ManuScene and plays it through the example's commands.
public class JobTests
{
    /// <summary>
    /// Holds every line written since this test's constructor, so assertions search the whole run
    /// of the test.
    /// </summary>
    readonly StringWriter screen = new StringWriter();
    readonly Game game;

    public JobTests()
    {
        Console.SetOut(screen);
        // Debug.Log goes to standard error, so logged exceptions from script calls do not reach
        // screen.
        Console.SetError(TextWriter.Null);
        game = new Game();
    }

    /// <summary>
    /// Each command gets one frame after it, or two when it loaded a scene.
    /// </summary>
    void Play(params string[] commands) => Array.ForEach(commands, game.Command);

    /// <summary>
    /// First throws when no object has that name, unlike Game's lookup, so a missing object fails
    /// the test.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    /// <summary>
    /// Uses activeInHierarchy, so an object under an inactive parent counts as off.
    /// </summary>
    static bool On(string name) => Find(name).activeInHierarchy;
    static string Scene => SceneManager.GetActiveScene().name;
    static int Coins => PlayerPrefs.GetInt("COINS");

    /// <summary>
    /// Substring(18) skips the 18-character prefix "[ad] interstitial "; for example, "[ad]
    /// interstitial 3" gives 3, and the slots come back in print order.
    /// </summary>
    int[] Interstitials() => screen.ToString().Split('\n')
        .Where(l => l.StartsWith("[ad] interstitial ")).Select(l => int.Parse(l.Substring(18))).ToArray();

    [Fact]
    public void Menu_restores_speed_shows_banner_and_opens_store_pages()
    {
        Play("press Menu More", "press Menu rate", "press Menu play");
        Assert.Contains("[ad] banner 0", screen.ToString());
        Assert.Contains("opens https://play.google.com/store/apps/developer?id=", screen.ToString());
        Assert.Contains("opens https://play.google.com/store/apps/details?id=", screen.ToString());
        Assert.Equal("SceneSelection", Scene);
        // timeScale is set to 0 directly, so the assertion below shows that going back to the menu
        // restores it to 1.
        Time.timeScale = 0;
        Play("key Escape");
        Assert.Equal("ManuScene", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Menu_ads_rotate_through_four_slots_across_reloads()
    {
        // The counter is static and survives scene loads. Five Ads presses across a reload are
        // expected to give slots 0, 1, 2, 3 and then wrap to 0.
        ManuSceneScript.AddCounter = 0;
        Play("press Menu Ads", "press Menu Ads", "press Menu play", "key Escape", "press Menu Ads", "press Menu Ads", "press Menu Ads");
        Assert.Equal(new[] { 0, 1, 2, 3, 0 }, Interstitials());
    }

    [Fact]
    public void Intro_plays_anim_at_2s_and_switches_cameras_at_3s()
    {
        // Counting the constructor's frame, game time is 115/60 ≈ 1.92 s here and 127/60 ≈ 2.12 s
        // after the next wait. After "wait 1" it is 187/60 ≈ 3.12 s, so it straddles the 2 s and 3
        // s points.
        Play("wait 1.9");
        Assert.DoesNotContain("animation anim plays", screen.ToString());
        Play("wait 0.2");
        Assert.Contains("animation anim plays", screen.ToString());
        Assert.True(On("Camera1"));
        Play("wait 1");
        Assert.False(On("Camera1"));
        Assert.True(On("Camera2"));
    }

    [Fact]
    public void Level_select_hides_locks_up_to_opl_and_loads_the_level()
    {
        // With opl 2, the locks of Level1 to Level3 are expected off and Level4's lock on.
        PlayerPrefs.SetInt("opl", 2);
        Play("press Menu play");
        var locks = Find("Levels").GetComponent<LevelsScript>().levels;
        Assert.Equal(new[] { false, false, false, true }, locks.Take(4).Select(l => l.activeSelf));
        // Taken before the press, because the load destroys "loading" and removes it from
        // Engine.Objects; the reference still reads its last state.
        var loading = Find("loading");
        Play("press Levels level30");
        Assert.True(loading.activeSelf);
        Assert.Equal("Level30", Scene);
    }

    [Fact]
    public void Level_buttons_are_locked_above_opl()
    {
        // Level6 has CurrValue 5 and Level7 has CurrValue 6, so opl 5 is the boundary between
        // them.
        PlayerPrefs.SetInt("opl", 5);
        Play("press Menu play");
        Assert.False(Find("Level6").GetComponent<LevelLockingCheck>().isCurrentLevelLocked);
        Assert.True(Find("Level7").GetComponent<LevelLockingCheck>().isCurrentLevelLocked);
    }

    [Fact]
    public void Coins_unlock_the_second_episode_at_1000()
    {
        // 999 is one short of the 1000 needed.
        PlayerPrefs.SetInt("COINS", 999);
        Play("press Menu play", "press Episodes SecondMode");
        Assert.Equal("999", Find("Coins").GetComponent<Text>().text);
        Assert.False(Find("SecondEpisode").GetComponent<Button>().interactable);
        Assert.True(On("RewardedPanel"));
        Play("press Episodes HideRewarded");
        Assert.False(On("RewardedPanel"));
        PlayerPrefs.SetInt("COINS", 1000);
        // The coins are changed straight in PlayerPrefs, then six frames run before SecondMode is
        // pressed again.
        Play("wait 0.1", "press Episodes SecondMode");
        Assert.True(Find("SecondEpisode").GetComponent<Button>().interactable);
        Assert.False(On("RewardedPanel"));
    }

    [Fact]
    public void Rewarded_video_grants_500_coins()
    {
        PlayerPrefs.SetInt("COINS", 100);
        // The stub answers LoadAd one frame later, so the six frames let an ad load before the
        // press; 100 + 500 = 600.
        Play("press Menu play", "wait 0.1", "press Episodes ShowRewardedLevel");
        Assert.Equal(600, Coins);
        Assert.Equal("600", Find("Coins").GetComponent<Text>().text);
        Assert.False(On("NoAdsPanel"));
    }

    [Fact]
    public void Rewarded_video_without_a_loaded_ad_or_impression_opens_the_no_ads_panel_and_a_second_loads()
    {
        // Pressing right after the load finds no ad loaded yet. The last line's two loaded shows
        // are expected to add 500 each, giving 1000.
        PlayerPrefs.SetInt("COINS", 0);
        Play("press Menu play", "press Episodes ShowRewardedLevel");
        Assert.True(On("NoAdsPanel"));
        Play("press Episodes DisableNoAds", "press Episodes GiveRewardLevel");
        Assert.True(On("NoAdsPanel"));
        Play("press Episodes DisableNoAds", "press Episodes GiveRewardLevelValue");
        Assert.True(On("NoAdsPanel"));
        Assert.Equal(0, Coins);
        Play("press Episodes DisableNoAds", "wait 0.1", "press Episodes ShowRewardedLevel", "wait 0.1", "press Episodes ShowRewardedLevel");
        Assert.Equal(1000, Coins);
        Assert.False(On("NoAdsPanel"));
    }

    [Fact]
    public void Ad_keeper_survives_loads_and_copies_destroy_themselves()
    {
        // Captured in the first ManuScene. After leaving and returning, ManuScene builds another
        // "Ads", and only the first should remain.
        var keeper = RewardedVideoAdTest.instance;
        Play("press Menu play", "key Escape", "wait 0.1");
        Assert.Same(keeper, RewardedVideoAdTest.instance);
        Assert.Single(Engine.Objects, o => o.name == "Ads");
        Play("press Ads NextScene");
        Assert.Equal("NativeAdScene", Scene);
    }

    [Fact]
    public void Ad_is_disposed_when_it_closes_and_when_the_keeper_is_destroyed()
    {
        Play("press Menu play", "wait 0.1");
        var shown = RewardedVideoAdTest.instance.rewardedVideoAd;
        Play("press Episodes ShowRewardedLevel");
        // The stub's answer checks disposed after its one-frame wait, so a disposed ad never
        // becomes loaded and Show gives false.
        shown.LoadAd();
        Play("wait 0.1");
        Assert.False(shown.Show());
        var next = RewardedVideoAdTest.instance.rewardedVideoAd;
        // A new Game destroys every running object, including the keeper, which must dispose its
        // current ad.
        new Game();
        Assert.False(next.Show());
    }

    [Fact]
    public void Hud_pauses_resumes_and_shows_the_objective_with_rotating_ads()
    {
        // Starting at 3, the two expected slots are 3 and then a wrap to 0.
        ButtonsRaycasting.AddCounter = 3;
        Play("press Menu play", "press Levels level1", "press HUD Pause");
        Assert.True(On("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Play("press HUD Resume", "press HUD Nextobj");
        Assert.False(On("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("ObjectivePanel"));
        Play("press HUD Next", "press HUD Next");
        Assert.True(On("ObjectivePanel"));
        Assert.Equal(new[] { 3, 0 }, Interstitials());
    }

    [Fact]
    public void Hud_restart_reloads_the_level_running_and_menuscene_returns_to_the_menu()
    {
        Play("press Menu play", "press Levels level1", "press HUD Pause");
        var hud = Find("HUD");
        Play("press HUD Restart");
        Assert.Equal("Level1", Scene);
        // A reload builds a new HUD object, so the old reference must differ from the new lookup.
        Assert.NotSame(hud, Find("HUD"));
        Assert.Equal(1, Time.timeScale);
        Play("press HUD Menuscene");
        Assert.Equal("ManuScene", Scene);
        Assert.Equal(2, Interstitials().Length);
    }

    [Fact]
    public void Objective_is_typed_one_letter_per_letter_speed_of_game_time()
    {
        Play("press Menu play", "press Levels level1");
        var text = Find("Objective").GetComponent<Text>();
        // One letter is already present after the load's two frames; "wait 0.1" (six frames) is
        // expected to reach "Obj".
        Assert.Equal("O", text.text);
        Play("wait 0.1");
        Assert.Equal("Obj", text.text);
        // With timeScale 0, game time stops, so a WaitForSeconds in the typer never completes
        // while paused.
        Play("press HUD Pause", "wait 1");
        Assert.Equal("Obj", text.text);
        Play("press HUD Resume", "wait 2");
        Assert.Equal("Objective of this level", text.text);
    }

    [Fact]
    public void Pinch_zooms_by_the_change_in_finger_distance()
    {
        // Expected values follow half a degree per unit of distance change, the opposite way: the
        // distance shrinks by 20, so 60 + 10 = 70; it then grows by 60, so 70 − 30 = 40.
        Play("press Menu play", "press Levels level1", "pinch 200 180");
        var camera = Find("Main Camera").GetComponent<Camera>();
        Assert.Equal(70, camera.fieldOfView);
        Play("pinch 180 240");
        Assert.Equal(40, camera.fieldOfView);
    }

    [Fact]
    public void Pinch_zoom_stops_at_its_limits()
    {
        // A change of 1000 in either direction overshoots both limits, so the values must stop at
        // 179.9 degrees and a size of 0.1.
        Play("press Menu play", "press Levels level1", "pinch 1000 0");
        var camera = Find("Main Camera").GetComponent<Camera>();
        Assert.Equal(179.9f, camera.fieldOfView);
        camera.orthographic = true;
        Play("pinch 0 1000");
        Assert.Equal(0.1f, camera.orthographicSize);
    }

    [Fact]
    public void Level_failed_shows_every_third_time_on_scene_2_and_every_time_later()
    {
        // Level1 has build index 2, where the panel is expected only on the third enable; Level2,
        // index 3, shows it on the first.
        Constants.gameOverScenario = 0;
        Play("press Menu play", "press Levels level1", "enable GameOver", "disable GameOver", "enable GameOver", "disable GameOver");
        Assert.False(On("LevelFailed"));
        Play("enable GameOver");
        Assert.True(On("LevelFailed"));
        Play("press HUD Menuscene", "press Menu play", "press Levels level2", "enable GameOver");
        Assert.True(On("LevelFailed"));
    }
}
