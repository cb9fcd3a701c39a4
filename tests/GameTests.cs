/*
 * Plays the game headlessly by feeding text commands (wait, send, touch, release, key) one line at
 * a time to Program.Execute, then checks the loaded scene, live objects, component fields,
 * PlayerPrefs and console lines such as "[ads] banner shown". Each test must call Start before Do:
 * Start seeds PlayerPrefs, captures console output, clears the ad singleton and boots the scenes.
 * The constants chain so each path builds on the one before, from splash to menu, level grid and
 * level 1. The engine and prefs are static, so parallel runs are disabled at assembly level.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through host/'s scenes and commands as the program joins them. The engine is static: none run in parallel.
public class GameTests
{
    /// <summary>
    /// 2.1 s takes the splash past scene 0; the first test shows scene 0 still loaded at 1.9 s and
    /// scene 19 loaded at 2.14 s.
    /// </summary>
    const string ToMenu = "wait 2.1\n";
    const string ToLevels = "wait 5.6\nsend Play OnClick\nwait 0.1\n";
    /// <summary>
    /// The tap opens the menu's level grid, as the check on MainMenu.levels in the IMGUI test
    /// confirms.
    /// </summary>
    const string ToGrid = ToMenu + "touch 400 370\nrelease\nwait 0.02\n";
    /// <summary>
    /// Grid buttons sit at x = 64 + 96 × level on row 148, so level 1 is at 160, matching the
    /// formula in the interstitial theory.
    /// </summary>
    const string ToLevel1 = ToGrid + "touch 160 148\nrelease\nwait 0.04\n";
    /// <summary>
    /// Start redirects Console to this same writer every time, so the text piles up across restarts
    /// within one test; Contains checks after a second Start also see lines from the first run.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Prefs are written before Engine.Start so the first scenes already read them. With no pairs
    /// it sets nothing new, which lets a later run see what the previous run saved, as the Level3
    /// check after the third win relies on. Nulling AdmobAd.instance matters because Change prints
    /// only when a state differs, so a kept instance would hide a repeated "loaded" line.
    /// </summary>
    void Start(params (string key, int value)[] prefs)
    {
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Console.SetOut(output);
        AdmobAd.instance = null;
        Engine.Start(Program.Scenes);
    }

    void Do(string commands)
    {
        // A trailing "\n" in the constants yields one empty last line, which is also passed to
        // Execute.
        foreach (var line in commands.Split('\n')) Program.Execute(line);
    }

    /// <summary>
    /// Zeroing the parking timer lets the level's own finish logic take the win path within 0.04 s,
    /// without driving into the spot.
    /// </summary>
    void Win()
    {
        Get<Finish>("Trigger").timer = 0;
        Do("wait 0.04");
    }

    /// <summary>
    /// Zeroing the level clock instead triggers the fail path after one short wait.
    /// </summary>
    void Lose()
    {
        Get<Finish>("Trigger").timerLevel = 0;
        Do("wait 0.02");
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    /// <summary>
    /// Level buttons keep their sprite in child 0 and their number label in child 1.
    /// </summary>
    static UISprite ButtonSprite(string name) => Find(name).transform.GetChild(0).GetComponent<UISprite>();

    [Fact]
    public void SplashThenLogoThenMenuAndMusic_LaterVisitsShowTheMenuAtOnce()
    {
        Start(("current", 0));
        Do("wait 1.9");
        Assert.Equal(0, Application.loadedLevel);
        Do("wait 0.24");
        Assert.Equal(19, Application.loadedLevel);
        Assert.NotNull(Find("Logo"));
        Assert.Null(Find("Main"));
        Do("wait 3.4");
        Assert.Null(Find("Logo"));
        Assert.NotNull(Find("Main"));
        Assert.Contains("[audio] Sound: Music1", output.ToString());
        // Returning from a level must show the menu at once; the Single checks show the objects
        // tagged Video and Index are not duplicated by the revisit.
        Do("send Play OnClick\nwait 0.1\nsend Level1 OnClick\nwait 1.6\nkey Escape down\nwait 0.02\nkey Escape up\nwait 2.1");
        Assert.Equal(19, Application.loadedLevel);
        Assert.NotNull(Find("Main"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Video"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Index"));
    }

    [Fact]
    public void LevelSelectOpensTheButtonsUpToCurrentOnly()
    {
        // With current 1, only levels 1 and 2 are open. runCount 0 is expected to read 18 once the
        // level select has opened.
        Start(("current", 1), ("runCount", 0));
        Do(ToLevels);
        Assert.Null(Find("Main"));
        Assert.Contains("[ads] banner loaded", output.ToString());
        Assert.Contains("[ads] interstitial loaded", output.ToString());
        Assert.Contains("[ads] banner shown", output.ToString());
        Assert.Equal("Select_Level_Opened", ButtonSprite("Level2").spriteName);
        Assert.Equal("2", Find("Level2").transform.GetChild(1).GetComponent<UILabel>().text);
        Assert.Equal("Select_Level_Locked", ButtonSprite("Level3").spriteName);
        Assert.False(Find("Level3").transform.GetChild(1).gameObject.activeInHierarchy);
        Assert.Equal(18, PlayerPrefs.GetInt("runCount"));
        // A locked button leaves scene 19 loaded; an open one moves to scene 20, and the Index
        // object records the chosen level.
        Do("send Level3 OnClick\nwait 0.04");
        Assert.Equal(19, Application.loadedLevel);
        Do("send Level2 OnClick\nwait 0.04");
        Assert.Equal(20, Application.loadedLevel);
        Assert.Equal(2, Get<LevelIndex>("Index").levelIndex);
    }

    [Fact]
    public void LoadingSpinsThenLoadsTheChosenLevel()
    {
        Start(("current", 1));
        // 1.4 s after the click, scene 20 is still loaded and the spinner has turned past −100°;
        // about 0.2 s later level 2 itself loads.
        Do(ToLevels + "send Level2 OnClick\nwait 1.4");
        Assert.Equal(20, Application.loadedLevel);
        Assert.True(Find("Spinner").transform.eulerAngles.z < -100);
        Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ImguiMenuOpensItsGridAndLoadsOpenLevels_EscapeQuits()
    {
        Start(("current", 0));
        Do(ToGrid);
        Assert.True(Get<MainMenu>("Car").levels);
        Assert.True(Find("Car").transform.eulerAngles.y > 0);
        // x = 256 is level 2 (64 + 96 × 2), which is locked with current 0, so scene 19 stays
        // loaded.
        Do("touch 256 148\nrelease\nwait 0.04");
        Assert.Equal(19, Application.loadedLevel);
        Do("touch 160 148\nrelease\nwait 0.04");
        Assert.Equal(1, Application.loadedLevel);
        Start();
        Do(ToMenu + "key Escape down\nwait 0.02");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicPlaysOnThroughLevelsAndGoesAtSceneZero_VolumeToggles()
    {
        // Volume 0 in prefs must mute the listener; one Volume click sets both the listener and
        // the pref to 1.
        Start(("current", 0), ("Volume", 0));
        Do("wait 5.6");
        Assert.Equal(0, AudioListener.volume);
        Do("send Volume OnClick");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
        Do("send Play OnClick\nwait 0.1\nsend Level1 OnClick\nwait 10.5");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Single(GameObject.FindGameObjectsWithTag("Sounds"));
        Assert.Contains("[audio] Sound: Music2", output.ToString());
        // Leaving to scene 0 must remove the music object that persisted through the level.
        Do("key Escape down\nwait 0.04\nkey Escape up");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Sounds"));
    }

    [Fact]
    public void PedalsKeysAndWheelDriveTheCar_EscapeLeaves()
    {
        Start(("current", 0));
        // CarControl ramps speed toward vert × topSpeed by acceleration per second. With 5 and 5,
        // one second of gas reaches 5 and covers 2.5; one second easing back to 0 covers another
        // 2.5, so z ends near 5.
        Do(ToLevel1 + "send Gas OnPress\nwait 1\nsend Gas OnClick\nwait 1");
        var car = Find("Sport Coupe").transform;
        Assert.Equal(5, car.position.z, 0.2);
        Do("send Break OnPress\nwait 1\nsend Break OnClick\nwait 1");
        Assert.Equal(0, car.position.z, 0.2);
        Do("key W down\nwait 1\nkey W up\nwait 1");
        Assert.Equal(5, car.position.z, 0.2);
        Do("key S down\nwait 1\nkey S up\nwait 1");
        Assert.Equal(0, car.position.z, 0.2);
        // These touches grab and turn the on-screen wheel while W drives forward; since Rotate is
        // scaled by speed / topSpeed, the car turns only while it moves.
        Do("touch 780 374\nwait 0.02\ntouch 694 282\nkey W down\nwait 1");
        float left = car.eulerAngles.y;
        Assert.True(left < -5 && car.position.x < 0);
        Do("touch 780 374\nwait 0.02\ntouch 694 466\nwait 1");
        Assert.True(car.eulerAngles.y > left + 5);
        // debug is set on CarParameters before the A and D key checks.
        Get<CarParameters>("Sport Coupe").debug = true;
        Do("release\nwait 0.5");
        float yaw = car.eulerAngles.y;
        Do("key A down\nwait 1\nkey A up");
        Assert.True(car.eulerAngles.y < yaw - 5);
        yaw = car.eulerAngles.y;
        Do("key D down\nwait 3\nkey D up");
        Assert.True(car.eulerAngles.y > yaw + 5);
        Do("key Escape down\nwait 0.02\nkey Escape up");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ParkingAllFourWheelsInTheSpotWins_EveryFourthWinShowsAnInterstitial()
    {
        // winCount 3 makes this the fourth win, which must show an interstitial and reset the
        // count to 0.
        Start(("current", 0), ("winCount", 3));
        Do(ToLevel1 + "send Gas OnPress\nwait 4\nsend Gas OnClick\nwait 2");
        // Six seconds of driving leave 54 of the level's 60 seconds.
        Assert.Equal("Time: 54", Get<UILabel>("levelTimer").text);
        Assert.InRange(float.Parse(Get<UILabel>("Timer").text), 3, 4.5);
        Assert.Null(Find("Win"));
        Do("wait 4");
        Assert.NotNull(Find("Win"));
        Assert.False(Get<Wheel>("Sport Coupe").show);
        Assert.True(Time.timeScale < 1e-6);
        Assert.Contains("[ads] interstitial shown", output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("winCount"));
    }

    [Fact]
    public void ParkingTimerCountsFromThreeOnceAWheelHasLeft()
    {
        Start(("current", 0));
        // Five seconds of gas overshoots the spot, so no parking timer shows; reversing back in
        // restarts it, and it counts down from 3.
        Do(ToLevel1 + "send Gas OnPress\nwait 5\nsend Gas OnClick\nwait 1.2");
        Assert.Null(Find("Timer"));
        Do("send Break OnPress\nwait 1\nsend Break OnClick\nwait 1.5");
        Assert.InRange(float.Parse(Get<UILabel>("Timer").text), 1, 2.5);
    }

    [Theory]
    [InlineData(3, 2, true)]
    [InlineData(3, 1, false)]
    [InlineData(2, 2, false)]
    public void AWinFromLevelThreeLoadsAnInterstitialWhenRunCountIsAboveOne(int level, int runCount, bool loads)
    {
        // current 2 opens level 3, whose button is at x = 64 + 96 × 3 = 352. Only level 3 with
        // runCount 2 expects the interstitial to load.
        Start(("current", 2), ("runCount", runCount), ("winCount", 0));
        Do(ToGrid + $"touch {64 + 96 * level} 148\nrelease\nwait 0.04");
        Win();
        Assert.Equal(loads, output.ToString().Contains("[ads] interstitial loaded"));
    }

    [Fact]
    public void RunningOutOfTimeOrHittingPrerFails_EverySixthLossShowsAnInterstitial()
    {
        // lose 5 makes the timeout the sixth loss, which shows an interstitial and resets lose to
        // 0.
        Start(("current", 0), ("lose", 5));
        Do(ToLevel1);
        Get<Finish>("Trigger").timerLevel = 0.5f;
        Do("wait 0.6");
        Assert.NotNull(Find("Fail"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<Wheel>("Sport Coupe").show);
        Assert.Contains("[ads] interstitial shown", output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("lose"));
        Start();
        // After the restart, seven seconds of gas ends in a failure that plays the Fail sound and
        // raises lose to 1.
        Do(ToLevel1 + "send Gas OnPress\nwait 7");
        Assert.Contains("[audio] Sport Coupe: Fail", output.ToString());
        Assert.NotNull(Find("Fail"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("lose"));
    }

    [Fact]
    public void BarrierOpensAsTheCarEntersAndClosesAsItLeaves()
    {
        Start(("current", 0));
        Do(ToLevel1 + "send Gas OnPress\nwait 2");
        Assert.Contains("[animation] Gate: Open", output.ToString());
        Assert.DoesNotContain("[animation] Gate: Close", output.ToString());
        Do("wait 1");
        Assert.Contains("[animation] Gate: Close", output.ToString());
    }

    [Fact]
    public void CameraSwitcherMakesTheNextCameraTheOnlyOneAndWrapsRound()
    {
        Start(("current", 0));
        Do(ToLevel1 + "send CameraSwitcher OnClick");
        Assert.Null(Find("Camera1"));
        Assert.NotNull(Find("Camera2"));
        Do("send CameraSwitcher OnClick");
        Assert.NotNull(Find("Camera1"));
        Assert.Null(Find("Camera2"));
    }

    [Fact]
    public void PauseStopsTheClocksAndItsPanelResumesRestartsOrLeaves()
    {
        Start(("current", 0));
        // A paused second leaves timerLevel unchanged because timeScale is 0; after resuming, one
        // second takes about 1 off it.
        Do(ToLevel1 + "send PauseScript OnClick\nwait 1");
        var finish = Get<Finish>("Trigger");
        float left = finish.timerLevel;
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("Pause"));
        Assert.False(Get<Wheel>("Sport Coupe").show);
        Assert.Contains("[ads] banner shown", output.ToString());
        Do("send Pause_Resume OnClick\nwait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("Pause"));
        Assert.True(Get<Wheel>("Sport Coupe").show);
        Assert.Equal(left - 1, finish.timerLevel, 0.1);
        // Sending Pause to the trigger toggles the pause, so two sends restore timeScale 1.
        Do("send Trigger Pause");
        Assert.Equal(0, Time.timeScale);
        Do("send Trigger Pause");
        Assert.Equal(1, Time.timeScale);
        Do("send PauseScript OnClick\nwait 0.02\nsend Pause_restart OnClick\nwait 1.6");
        Assert.Equal(1, Application.loadedLevel);
        // Restart reloads level 1 with its clock back at 60.
        Assert.Equal(60, Get<Finish>("Trigger").timerLevel, 1);
        Do("send PauseScript OnClick\nwait 0.02\nsend Resuepause_Main OnClick\nwait 1.6");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void WinPanelKeepsProgressAndOpensTheNextLevelOrTheMenu()
    {
        Start(("current", 0), ("winCount", 0));
        Do(ToLevel1);
        Win();
        // The first win saves current 1; Restart keeps it; the menu route leaves it at 2, which
        // opens Level3 in the next run.
        Do("send Win_NextLevel OnClick\nwait 1.6");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("current"));
        Win();
        Do("send Win_Restart OnClick\nwait 1.6");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("current"));
        Win();
        Do("send Win_Mainmenu OnClick\nwait 3.7");
        Assert.Equal(19, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("current"));
        Start();
        Do(ToLevels);
        Assert.Equal("Select_Level_Opened", ButtonSprite("Level3").spriteName);
        Start(("current", 17));
        // With current 17 this tap loads scene 18; Next Level from there goes to scene 0 and saves
        // 18.
        Do(ToGrid + "touch 640 340\nrelease\nwait 0.04");
        Assert.Equal(18, Application.loadedLevel);
        Win();
        Do("send Win_NextLevel OnClick\nwait 1.6");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(18, PlayerPrefs.GetInt("current"));
    }

    [Fact]
    public void FailPanelRestartsTheLevelOrOpensTheMenu()
    {
        Start(("current", 0));
        Do(ToLevel1);
        Lose();
        Do("send Fail_Restart OnClick\nwait 1.6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(Find("Fail"));
        Assert.Equal(1, Time.timeScale);
        Lose();
        Do("send Fail_Main OnClick\nwait 3.7");
        Assert.Equal(19, Application.loadedLevel);
    }

    [Fact]
    public void HintFadesOverTheFirstTwoSecondsThenGoes()
    {
        Start(("current", 0));
        Do(ToLevel1 + "wait 1");
        // One second in, the hint's GUI alpha is about half; it is removed between 1.8 s and 2.1
        // s.
        Assert.InRange(GUI.color.a, 0.4, 0.6);
        Do("wait 0.8");
        Assert.NotNull(Find("Helper"));
        Do("wait 0.3");
        Assert.Null(Find("Helper"));
    }

    [Fact]
    public void WheelStaysWithin200DegreesAndReturnsWhenLetGo_ReversingSteersTheOtherWay()
    {
        Start(("current", 0));
        // The four touches circle the wheel past its limit, and wheelAngle is held at 200. With S
        // down, speed is negative, so the same wheel turns the car the other way.
        Do(ToLevel1 + "touch 780 374\nwait 0.02\ntouch 694 282\nwait 0.02\ntouch 598 374\nwait 0.02\ntouch 694 466\nwait 0.02");
        var wheel = Get<Wheel>("Sport Coupe");
        Assert.Equal(200, wheel.wheelAngle);
        Do("key S down\nwait 1");
        Assert.True(Find("Sport Coupe").transform.eulerAngles.y > 5);
        Do("release\nwait 0.6");
        Assert.Equal(0, wheel.wheelAngle);
        // With show false, touches no longer move the wheel.
        wheel.show = false;
        Do("touch 780 374\nwait 0.02\ntouch 694 282\nwait 0.02");
        Assert.Equal(0, wheel.wheelAngle);
    }

    [Fact]
    public void UnknownCommandsPrintTheCommandsAndMissingObjectsAreNamed()
    {
        Start();
        Do("fly\nwait soon\nsend Nobody OnClick");
        // Splitting on the usage text gives one piece more than its number of occurrences, so 2
        // means both "fly" and "wait soon" printed the command list.
        Assert.Equal(2, output.ToString().Split("commands: wait S").Length - 1);
        Assert.Contains("no active object Nobody", output.ToString());
    }
}
