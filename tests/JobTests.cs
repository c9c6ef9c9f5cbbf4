/*
 * Runs whole play sessions through Program.Run and checks the outcome. Each session writes saved
 * PlayerPrefs to a fresh temporary file, registers the scenes and captures console output. It then
 * feeds typed lines that press buttons, press Escape or destroy objects; an empty line only runs a
 * frame. Afterwards a test inspects the last scene's active objects, the prefs and the printed
 * text. Some tests then call menu methods directly, which change objects at once without running a
 * frame. Engine, prefs and ad flags are static, so state carries between runs unless reset.
 */
using System;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job run from the start as a player would: saved PlayerPrefs, then typed lines.</summary>
public class JobTests
{
    /// <summary>
    /// Each Play replaces this writer, so assertions see only the latest run's output.
    /// </summary>
    StringWriter output;

    /// <summary>
    /// xUnit makes a new instance for each test, so this resets the static ad flags that some tests
    /// set.
    /// </summary>
    public JobTests()
    {
        HZVideoAd.Available = false;
        Advertisement.Ready = false;
    }

    void Play(string scene, string prefs, params string[] lines)
    {
        var file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        // Setting File drops the cached values, so this run's prefs are read instead of an earlier
        // run's.
        PlayerPrefs.File = file;
        Scenes.Register();
        Console.SetOut(output = new StringWriter());
        // The trailing newline keeps a final empty line as a frame. With no lines at all, the
        // input is one empty line, so the scene still runs a second frame.
        Program.Run(scene, new StringReader(string.Join("\n", lines) + "\n"));
    }

    /// <summary>
    /// Find searches only active objects that are not destroyed, so an inactive, destroyed or
    /// missing object counts as not shown. The helpers below throw in that case instead.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    static bool Playing(string name) => GameObject.Find(name).audio.isPlaying;
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;
    static MainMenuController Menu => GameObject.Find("Menu").GetComponent<MainMenuController>();
    /// <summary>
    /// This counts clicks printed in the latest run, including those from direct calls made after
    /// it.
    /// </summary>
    int Clicks => output.ToString().Split('\n').Count(l => l.StartsWith("PlayClipAtPoint click"));

    [Fact]
    public void OpeningFollowsTheSavedSettingsAndShowsCash()
    {
        Play("MainMenu", "sound=0\nmanualcalib=1\ncash=250");
        Assert.Contains("Banner ad", output.ToString());
        Assert.Equal("off", Sprite("soundButton"));
        Assert.Equal("off", Sprite("calliberationButton"));
        Assert.False(Playing("FighterAI"));
        Assert.False(Playing("Mi24"));
        Assert.Equal("Gunship", Menu.currentheli.name);
        Assert.Equal("250", Text("dollars"));
        // The dollar text is expected to follow the saved cash value on each frame, not only at
        // start.
        PlayerPrefs.SetInt("cash", 300);
        Engine.Frame();
        Assert.Equal("300", Text("dollars"));
    }

    [Fact]
    public void CarouselStepsThroughUnlockedHelicoptersOnly()
    {
        // Tiger is locked here, so Next from the Gunship is expected to land on Cobra. Later the
        // carousel wraps from mi17showcase back to the Gunship.
        Play("MainMenu", "Cobrastat=1\nMi17stat=1", "Next");
        Assert.Equal("Cobra", Menu.currentheli.name);
        Menu.Next();
        Assert.Equal("mi17showcase", Menu.currentheli.name);
        Assert.True(Shown("mi17showcase"));
        Assert.False(Shown("Cobra"));
        Menu.Next();
        Assert.Equal("Gunship", Menu.currentheli.name);
        Menu.Previous();
        Assert.Equal("mi17showcase", Menu.currentheli.name);
        Menu.Previous();
        Assert.Equal("Cobra", Menu.currentheli.name);
    }

    [Fact]
    public void LeavingRecordsTheHelicopterAndLoadsItsScene()
    {
        // The empty lines give a load time to finish. An asynchronous load climbs 0.238, 0.476,
        // 0.714, then 0.9, and so needs the action's frame plus four more.
        Play("MainMenu", "tigerstat=1", "Next", "play", "", "", "", "");
        Assert.Contains("Interstitial ad", output.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt("HeliNum"));
        Assert.Equal("storeScene2", Application.loadedLevelName);

        Play("MainMenu", "Havocstat=1", "Previous", "Upgrade", "", "", "", "");
        Assert.Equal(4, PlayerPrefs.GetInt("HeliNum"));
        Assert.Equal("MainMenu", MainMenuController.PreviousScene);
        Assert.Equal("upgradescene", Application.loadedLevelName);

        Play("MainMenu", "", "Store", "", "", "", "");
        Assert.Equal(1, PlayerPrefs.GetInt("HeliNum"));
        Assert.Equal("storeScene2", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeTogglesTheQuitDialogAndQuitAppQuits()
    {
        Play("MainMenu", "", "escape");
        Assert.True(Shown("quitdialog"));
        Assert.False(Shown("MenuBar"));

        Play("MainMenu", "", "escape", "escape");
        Assert.False(Shown("quitdialog"));
        Assert.True(Shown("MenuBar"));

        // Dissmissquit resets the toggle, so the next Escape opens the dialog again.
        Play("MainMenu", "", "escape", "Dissmissquit", "escape", "QuitApp", "Dissmissquit");
        // QuitApp sets Engine.Quitted, so Run stops before reading the last Dissmissquit, and the
        // dialog stays up.
        Assert.True(Shown("quitdialog"));
        Assert.Contains("Application.Quit", output.ToString());
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void EscapeIsIgnoredWhileSettingsAreOpen()
    {
        // The first Escape comes while settings are open and should do nothing. Only the Escape
        // after back opens the quit dialog.
        Play("MainMenu", "", "settings", "escape", "back", "escape");
        Assert.True(Shown("quitdialog"));
    }

    [Fact]
    public void QuitDialogPrefersTheHeyzapVideoToTheUnityAd()
    {
        HZVideoAd.Available = true;
        Advertisement.Ready = true;
        Play("MainMenu", "", "escape");
        Assert.Contains("Heyzap video", output.ToString());
        Assert.DoesNotContain("Unity ad", output.ToString());

        HZVideoAd.Available = false;
        Play("MainMenu", "", "escape");
        Assert.Contains("Unity ad default zone", output.ToString());
        Assert.True(Shown("quitdialog"));
    }

    [Fact]
    public void SettingsFlipSoundAndCalibration()
    {
        Play("MainMenu", "", "settings", "sound", "Calliberation");
        Assert.True(Shown("SettingDialauge"));
        Assert.False(Shown("MenuBar"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.Equal("off", Sprite("soundButton"));
        Assert.All(new[] { "FighterAI", "Mi24", "Gunship", "Main Camera" }, name => Assert.False(Playing(name)));
        Assert.Equal(1, PlayerPrefs.GetInt("manualcalib"));
        Assert.Equal("off", Sprite("calliberationButton"));
        // The direct calls below print into this same output, so the click count keeps growing.
        Assert.Equal(1, Clicks);

        Menu.sound();
        Menu.back();
        Assert.Equal("on", Sprite("soundButton"));
        Assert.All(new[] { "FighterAI", "Mi24", "Gunship", "Main Camera" }, name => Assert.True(Playing(name)));
        Assert.False(Shown("SettingDialauge"));
        Assert.True(Shown("MenuBar"));
        Assert.Equal(3, Clicks);

        // Even with one audio source destroyed, toggling sound is expected to save it as off.
        UnityEngine.Object.Destroy(GameObject.Find("FighterAI"));
        Menu.sound();
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
    }

    [Fact]
    public void LinksOpenTheStorePagesAndShare()
    {
        Play("MainMenu", "", "more", "Rate", "share");
        var printed = output.ToString();
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.helicoptergame", printed);
        Assert.Contains("https://play.google.com/store/apps/details?id=com.example.helicoptergame", printed.Split("Share ")[1]);
    }

    [Fact]
    public void VideoDialogHidesTheMenuBarUntilClosed()
    {
        Play("MainMenu", "", "ShowVideoDialog");
        Assert.True(Shown("Videodialog"));
        Assert.False(Shown("MenuBar"));
        Menu.CloseVideoDialog();
        Assert.Contains("Unity ad", output.ToString());
        Assert.True(Shown("MenuBar"));
    }

    [Fact]
    public void MissionSelectHidesTheLocksOfUnlockedMissions()
    {
        Play("Missions", "Unlockedmissions=3");
        Assert.False(Shown("Lock1a"));
        Assert.False(Shown("Lock2a"));
        Assert.True(Shown("Lock2") && Shown("Lock3") && Shown("Lock4"));
    }

    [Fact]
    public void StartingAMissionShowsProgressThenLoadsIt()
    {
        // Progress rises by 0.238 at the end of each frame, capped at 0.9, and the scene loads on
        // the frame after it reaches 0.9. In between, one frame's Update reads 0.476, which should
        // show as 47% and a bar starting 0.47.
        Play("Missions", "Unlockedmissions=2", "LoadLevel GamePlay4", "", "", "", "");
        Assert.Contains("Loadingtext \"47%\"", output.ToString());
        Assert.Contains("LoadingBar bar 0.47", output.ToString());
        Assert.Equal("GamePlay4", Application.loadedLevelName);
    }

    [Fact]
    public void ALockedMissionDoesNotLoadAndOnlyTheFirstLoadCounts()
    {
        // With two missions unlocked, scene4 stays locked and its load is ignored. GamePlay1 then
        // starts loading, and the later GamePlay4 line is expected to change nothing.
        Play("Missions", "Unlockedmissions=2", "LoadLevel scene4", "LoadLevel GamePlay1", "LoadLevel GamePlay4", "", "", "", "");
        Assert.Equal("GamePlay1", Application.loadedLevelName);
    }

    [Fact]
    public void BackAndEscapeLeaveTheMissionSelect()
    {
        Play("Missions", "", "back");
        Assert.Contains("Interstitial ad", output.ToString());
        Assert.Equal("storeScene2", Application.loadedLevelName);
        Play("Missions", "", "escape");
        Assert.Equal("storeScene2", Application.loadedLevelName);
    }

    [Fact]
    public void ClearingAMissionCompletesItAndUnlocksTheNext()
    {
        // Each Play reloads with fresh prefs, so the second run starts again from three cubs and
        // two unlocked missions.
        Play("GamePlay4", "Unlockedmissions=2", "destroy cub1");
        Assert.Equal("2/3", Text("Targetcounter"));
        Assert.False(Shown("MissionComplete"));
        Play("GamePlay4", "Unlockedmissions=2", "destroy cub1", "destroy cub2", "destroy cub3");
        Assert.Equal("0/3", Text("Targetcounter"));
        Assert.True(Shown("MissionComplete"));
        // Completion is also expected to disable the Player's RadarSystem and raise the unlock
        // from 2 to 3.
        Assert.False(GameObject.Find("Player").GetComponent<RadarSystem>().enabled);
        Assert.Equal(3, PlayerPrefs.GetInt("Unlockedmissions"));
    }

    [Fact]
    public void ReplayingAnEarlierMissionNeverLowersTheUnlock()
    {
        Play("GamePlay1", "Unlockedmissions=5", "destroy cub1", "destroy cub2", "destroy cub3");
        Assert.True(Shown("MissionComplete"));
        Assert.Equal(5, PlayerPrefs.GetInt("Unlockedmissions"));
    }
}
