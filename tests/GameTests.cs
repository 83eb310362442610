/*
 * Plays the game in-process through Program.Run and checks what a player would see: the show
 * lines, the ad, banner, page and Android lines, and the stored PlayerPrefs. One StringWriter
 * holds every line printed since the test began, and Play returns only the lines its own commands
 * added. Each test gets a new instance whose constructor redirects the console, clears the prefs
 * and rebuilds the Loading scene. That shared static state is why tests run one at a time. Drive
 * builds on Play to reach a level's driving. Quitting ends the process, so one test runs the built
 * example as a child dotnet process with its prefs file in a temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game from empty PlayerPrefs, plays it through the example's commands as a
/// player would, and reads what the player sees: the printed screen, ads, pages and phone calls.
/// </summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // The output is redirected before Program.Start, so the Loading scene's first lines, such
        // as its ad, are captured too.
        Console.SetOut(output);
        // Emptying the prefs in memory makes every test begin as a first launch of the game.
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    /// <summary>Runs the commands and returns what they printed, one line an item.</summary>
    string[] Play(params string[] commands)
    {
        var start = output.GetStringBuilder().Length;
        foreach (var command in commands)
        {
            Program.Run(command);
        }
        // Splitting on '\n' leaves an empty last item after the final newline. Contains and
        // DoesNotContain then compare whole lines.
        return output.ToString().Substring(start).Split('\n');
    }

    string[] Drive(int level, string seconds)
    {
        // "wait 2.1" runs 105 frames, past the two-second loading screen, so the menu exists when
        // play_level is clicked.
        return Play("wait 2.1", "click menu_manager play_level " + level, "wait " + seconds);
    }

    [Fact]
    public void LoadingScreenShowsItsAdAndOpensTheMenuAfterTwoSeconds()
    {
        // 1.9 s is 95 frames, still before the menu loads; the next 0.2 s brings the total to 2.1.
        var loading = Play("wait 1.9", "show");
        Assert.Contains("ad: Start_Loading_Ad", loading);
        Assert.Contains("scene Loading, timeScale 1, volume 1", loading);
        Assert.Contains("scene Menu, timeScale 1, volume 1", Play("wait 0.2", "show"));
    }

    [Fact]
    public void FirstStartSetsUpTheSaveAndALaterStartKeepsWhatWasEarned()
    {
        var menu = Play("wait 2.1", "show");
        Assert.Contains("cash: \"$500\"", menu);
        Assert.Contains("stars: \"0/60\"", menu);
        Assert.Contains("name: \"Blue_Whale\"", menu);
        Assert.Equal(1, PlayerPrefs.GetInt("Bus_in_use"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_selected"));

        // Finishing level 1 five seconds after it opens pays 1500 on top of the starting 500,
        // which the later run shows as $2000.
        Play("click menu_manager play_level 1", "wait 5", "enter complete car", "wait 0.2");
        // Calling Start again works as a new launch: the scenes rebuild from Loading while the
        // prefs in memory carry over.
        Program.Start();
        var later = Play("wait 2.1", "show");
        Assert.Contains("cash: \"$2000\"", later);
        Assert.Contains("stars: \"3/60\"", later);
        Assert.Equal(2, PlayerPrefs.GetInt("level_selected"));
    }

    [Fact]
    public void PanelsOpenAndCloseTogetherAndMoreGamesOpensTheStore()
    {
        string[] panels = { "settings_panel", "privacy_panel", "rating_panel", "more_g" };
        var open = Play("wait 2.1", "click menu_manager settings", "click menu_manager Privacy_policy",
            "click menu_manager rating", "click menu_manager more_Games", "show");
        Assert.All(panels, panel => Assert.Contains(panel, open));
        var closed = Play("click menu_manager settings_close", "show");
        Assert.All(panels, panel => Assert.DoesNotContain(panel, closed));
        // The button goes through Application.OpenURL, which here prints the page instead of
        // opening it.
        Assert.Contains("open URL: https://play.google.com/store/apps/dev?id=0000000000000000000", Play("click menu_manager show_games"));
    }

    [Fact]
    public void EachControlIsStoredAndMarkedOnItsButton()
    {
        Play("wait 2.1");
        // The control is stored as 1 for arrows, 2 for steering and 3 for tilt. The sprite indices
        // show which controller sprite marks each button.
        var steering = Play("click menu_manager set_controls steering", "show");
        Assert.Equal(2, PlayerPrefs.GetInt("control"));
        Assert.Contains("steer: button on, sprite controller[4]", steering);
        Assert.Contains("arrow: button on, sprite controller[2]", steering);
        var tilt = Play("click menu_manager set_controls tilt", "show");
        Assert.Equal(3, PlayerPrefs.GetInt("control"));
        Assert.Contains("gyro: button on, sprite controller[6]", tilt);
        Assert.Contains("steer: button on, sprite controller[1]", tilt);
        var arrows = Play("click menu_manager set_controls arrows", "show");
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        Assert.Contains("arrow: button on, sprite controller[5]", arrows);
        Assert.Contains("gyro: button on, sprite controller[3]", arrows);
    }

    [Fact]
    public void SoundAndMusicToggleOffAndOn()
    {
        // Sound off shows as volume 0 in the header line, and music off is stored as the string
        // "off".
        var off = Play("wait 2.1", "click menu_manager set_sound", "click menu_manager set_music", "show");
        Assert.Contains("scene Menu, timeScale 1, volume 0", off);
        Assert.Contains("sound: button on, sprite smof[0]", off);
        Assert.Contains("music: button on, sprite smof[0]", off);
        Assert.Equal("off", PlayerPrefs.GetString("music"));
        var on = Play("click menu_manager set_sound", "click menu_manager set_music", "show");
        Assert.Contains("scene Menu, timeScale 1, volume 1", on);
        Assert.Contains("sound: button on, sprite smof[1]", on);
        Assert.Contains("music: button on, sprite smof[1]", on);
    }

    [Fact]
    public void GarageBrowsesVehiclesOneToFive()
    {
        var second = Play("wait 2.1", "click menu_manager bus_selection", "click menu_manager right", "show");
        Assert.Contains("name: \"Derwent\"", second);
        Assert.Contains("price: \"$ 5500\"", second);
        Assert.Contains("buy_btn: button on", second);
        Assert.DoesNotContain(second, line => line.StartsWith("status_btn"));
        // Four more right clicks from vehicle 2 reach vehicle 5, where the right button turns off.
        // Five left clicks then return to 1.
        var last = Play("click menu_manager right", "click menu_manager right", "click menu_manager right", "click menu_manager right", "show");
        Assert.Equal(5, PlayerPrefs.GetInt("bus_selected"));
        Assert.Contains("name: \"Nimbus\"", last);
        Assert.Contains("rgt: button off", last);
        var first = Play("click menu_manager left", "click menu_manager left", "click menu_manager left", "click menu_manager left", "click menu_manager left", "show");
        Assert.Equal(1, PlayerPrefs.GetInt("bus_selected"));
        Assert.Contains("name: \"Blue_Whale\"", first);
        Assert.Contains("lft: button off", first);
        Assert.Contains("status_btn: button on, sprite st_btn[1]", first);
        Assert.Contains("ply_btn: button on", first);
    }

    [Fact]
    public void BuyingNeedsTheLevelAndTheCashThenUnlocksTheVehicle()
    {
        var early = Play("wait 2.1", "click menu_manager bus_selection", "click menu_manager right",
            "click menu_manager bus_buy", "click menu_manager buy_now", "show");
        Assert.Contains("msg: \"Reach Level 4 First !\"", early);
        Assert.Contains("buy_now_btn: button off", early);

        // Level and cash are set straight in the prefs between clicks, and the next buy_now reads
        // them. 6000 less the 5500 price leaves $500.
        PlayerPrefs.SetInt("level_selected", 4);
        Assert.Contains("msg: \"Not Enough Money to Buy !\"", Play("click menu_manager buy_close", "click menu_manager buy_now", "show"));

        PlayerPrefs.SetInt("cash", 6000);
        var bought = Play("click menu_manager buy_close", "click menu_manager buy_now", "show");
        Assert.Contains("msg: \"Jeep Purchased !\"", bought);
        Assert.Contains("cash: \"$500\"", bought);
        Assert.Contains("status_btn: button on, sprite st_btn[0]", bought);
        Assert.Equal("unlocked", PlayerPrefs.GetString("bus_2"));
    }

    [Fact]
    public void SelectingAnOwnedVehiclePutsItInUse()
    {
        Play("wait 2.1");
        PlayerPrefs.SetString("bus_2", "unlocked");
        var selected = Play("click menu_manager bus_selection", "click menu_manager right", "click menu_manager select_bus", "show");
        Assert.Equal(2, PlayerPrefs.GetInt("Bus_in_use"));
        Assert.Contains("status_btn: button on, sprite st_btn[1]", selected);
        Assert.Contains("ply_btn: button on", selected);
    }

    [Fact]
    public void LevelSelectOpensOnTheFurthestLevelsPageWithEarnedStars()
    {
        Play("wait 2.1");
        // Level 12 opens the second page. ls_11 = 2 shows stars_11[0] and stars_11[1], so
        // stars_11[2] stays hidden. Unreached level 13 shows its button off with level_img[0].
        PlayerPrefs.SetInt("level_selected", 12);
        PlayerPrefs.SetInt("ls_11", 2);
        var page = Play("click menu_manager level_selection", "show");
        Assert.Contains("group2", page);
        Assert.DoesNotContain("group1", page);
        Assert.Contains("l_btn: button on", page);
        Assert.Contains("level_btn[12]: button on, sprite level_img[12]", page);
        Assert.Contains("level_btn[13]: button off, sprite level_img[0]", page);
        Assert.Contains("stars_11[1]", page);
        Assert.DoesNotContain("stars_11[2]", page);
        Assert.Contains("group1", Play("click Level_Menu left", "show"));
    }

    [Fact]
    public void PlayLevelStoresTheLevelAndOpensTheDrivingScene()
    {
        var played = Play("wait 2.1", "click menu_manager play_level 3", "show");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Contains("ad: Level_Loading_Ad", played);
        Assert.Contains("scene Gameplay, timeScale 1, volume 1", played);
    }

    [Fact]
    public void LevelSetupPlacesTheRoadAndFinishThenCountsDown()
    {
        // 0.1 s into the level is 5 frames, before the countdown's first change.
        Drive(3, "0.1");
        var start = Play("show");
        Assert.Contains("road_network[3](Clone)", start);
        Assert.Equal("levels", GameObject.Find("road_network[3](Clone)").transform.parent.gameObject.name);
        // Level 3's finish is expected at (3, 0, 0), the place Program gives index 3 of a
        // Transform array.
        Assert.Contains("complete: at (3, 0, 0)", start);
        // The skybox is drawn at random, so any of skybox[1] to skybox[6] passes.
        Assert.Contains(RenderSettings.skybox.name, Enumerable.Range(1, 6).Select(i => "skybox[" + i + "]"));
        Assert.Contains("three: \"3\"", start);
        Assert.Contains("three: \"2\"", Play("wait 1", "show"));
        Assert.Contains("three: \"1\"", Play("wait 1", "show"));
        var go = Play("wait 1", "show");
        Assert.Contains("three: \"GO\"", go);
        Assert.Contains("main", go);
        var driving = Play("wait 1", "show");
        Assert.Contains("three: \"GO\"", driving);
        Assert.Contains("not_main", driving);
        // A string-array check matches whole lines, so the "not_main" line does not count as
        // "main".
        Assert.DoesNotContain("main", driving);
        Assert.Contains("time: \"0\"", driving);
        Assert.Contains("time: \"5\"", Play("wait 5", "show"));
    }

    [Fact]
    public void FinishingShowsTheSuccessPanelPaysAndOpensTheNextLevel()
    {
        Drive(1, "50");
        // A second entry, or a second tagged collider, pays nothing more.
        var passed = Play("enter complete car", "enter complete car", "wait 0.1", "show");
        Assert.Contains("mission_passed", passed);
        Assert.Contains("stars[2]", passed);
        // The banner goes at once while the win ad waits: it is absent after 0.1 s and printed
        // within the next second.
        Assert.Contains("banner hidden", passed);
        Assert.DoesNotContain("ad: Game_Win_Ad", passed);
        Assert.Equal(2000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("level_selected"));
        var later = Play("wait 1", "show");
        Assert.Contains("ad: Game_Win_Ad", later);
        // 1E-06 is the invariant print of the frozen time scale, and the volume is 0 with it.
        Assert.Contains("scene Gameplay, timeScale 1E-06, volume 0", later);
    }

    [Fact]
    public void FallingShowsTheFailurePanelAndTheLoseAd()
    {
        Drive(1, "5");
        // Fall_Detector is the object Program made for that script, so a trigger sent to it counts
        // as a fall.
        Assert.Contains("mission_failed", Play("enter Fall_Detector car", "show"));
        var later = Play("wait 0.1", "show");
        Assert.Contains("ad: Game_Loose_Ad", later);
        Assert.Contains("scene Gameplay, timeScale 1E-06, volume 0", later);
    }

    [Fact]
    public void StuckTenSecondsFailsOnce()
    {
        Drive(1, "5");
        // Two stay messages in a row must not start two counts. 9.9 s brings nothing, the next
        // second fails, and Assert.Single checks that the loss ad came once.
        Assert.DoesNotContain("mission_failed", Play("stay car stuck_spot", "stay car stuck_spot", "wait 9.9", "show"));
        var failed = Play("wait 1", "show");
        Assert.Contains("mission_failed", failed);
        Assert.Single(failed, "ad: Game_Loose_Ad");
    }

    [Fact]
    public void PauseFreezesTheGameAndResumeGoesOn()
    {
        Drive(1, "5");
        // The pause ad, the tiny timeScale and volume 0 come within 0.1 s.
        var paused = Play("click Fall_Detector paused", "wait 0.1", "show");
        Assert.Contains("mission_paused", paused);
        Assert.Contains("ad: Game_Pause_Ad", paused);
        Assert.Contains("scene Gameplay, timeScale 1E-06, volume 0", paused);
        var resumed = Play("click Fall_Detector resume", "show");
        Assert.DoesNotContain("mission_paused", resumed);
        Assert.Contains("banner shown: banner", resumed);
        Assert.Contains("scene Gameplay, timeScale 1, volume 1", resumed);

        // Each click runs one frame, so resuming right after pausing leaves the banner up, and
        // full speed and sound return.
        var quick = Play("click Fall_Detector paused", "click Fall_Detector resume", "wait 0.2", "show");
        Assert.DoesNotContain("banner hidden", quick);
        Assert.Contains("scene Gameplay, timeScale 1, volume 1", quick);
    }

    [Fact]
    public void RestartMenuAndNextLeaveTheLevel()
    {
        Drive(1, "5");
        // After a fall, restart reloads the level with its countdown at 3 and normal time and
        // volume.
        var restarted = Play("enter Fall_Detector car", "wait 0.2", "click Fall_Detector restart", "wait 0.1", "show");
        Assert.Contains("scene Gameplay, timeScale 1, volume 1", restarted);
        Assert.Contains("three: \"3\"", restarted);
        Assert.DoesNotContain("mission_failed", restarted);
        var menu = Play("click Fall_Detector menu", "wait 0.1", "show");
        Assert.Contains("Main_Menu", menu);

        // Next, pressed before the win ad's second, opens level select and no win ad comes.
        var next = Play("click menu_manager play_level 1", "wait 5", "enter complete car", "wait 0.5",
            "click Fall_Detector next", "wait 1", "show");
        Assert.Contains("Level_Menu", next);
        Assert.DoesNotContain("Main_Menu", next);
        Assert.DoesNotContain("ad: Game_Win_Ad", next);
    }

    [Fact]
    public void QuitShowsTheExitPanelAndItsAdAndNoGoesBack()
    {
        var quit = Play("wait 2.1", "click menu_manager Quit", "show");
        Assert.Contains("Exit_Menu", quit);
        Assert.DoesNotContain("Main_Menu", quit);
        Assert.Contains("ad: Game_Exit_Ad", quit);
        var back = Play("click menu_manager quit_no", "show");
        Assert.Contains("Main_Menu", back);
        Assert.DoesNotContain("Exit_Menu", back);

        // Yes ends the process, so the example runs as its own; what was set is saved first.
        var saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        // The built example runs under dotnet with its input and output piped. PLAYERPREFS_PATH
        // sends its save to a temp file of its own.
        var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["PLAYERPREFS_PATH"] = saved;
        using (var game = Process.Start(start))
        {
            game.StandardInput.Write("wait 2.1\nclick menu_manager set_controls steering\nclick menu_manager quit_yes\n");
            game.StandardInput.Close();
            // All output is read before WaitForExit, so a full output pipe cannot stall the child.
            game.StandardOutput.ReadToEnd();
            game.WaitForExit();
        }
        // System.Text.Json writes the int without spaces, so the steering control is stored as
        // "control":2.
        Assert.Contains("\"control\":2", File.ReadAllText(saved));
        File.Delete(saved);
    }

    [Fact]
    public void ShareAsksThePhoneForATextShareThroughAChooser()
    {
        var shared = Play("wait 2.1", "click menu_manager ShareGame");
        // Each Android call prints its class path, so the Intent's methods appear under
        // android.content.Intent.
        Assert.Contains("android: android.content.Intent.setType(\"text/plain\")", shared);
        Assert.Contains("android: android.content.Intent.putExtra(\"android.content.Intent.EXTRA_TEXT\", "
            + "\"https://play.google.com/store/apps/details?id=com.example.jeepstunts.game\")", shared);
        Assert.Contains("android: com.unity3d.player.UnityPlayer.currentActivity.startActivity("
            + "android.content.Intent.createChooser(android.content.Intent, \"Share Via\"))", shared);
    }

    [Fact]
    public void PhoneMenuShowsHidesTogglesAndLoadsScenes()
    {
        Play("wait 2.1");
        // The GameObject argument is found among all objects, hidden ones included, so SetTrue can
        // show the hidden panel.
        Assert.Contains("settings_panel", Play("click PhoneMenu SetTrue settings_panel", "show"));
        Assert.DoesNotContain("settings_panel", Play("click PhoneMenu SetFalse settings_panel", "show"));
        Assert.Contains("settings_panel", Play("click PhoneMenu ToggleObject settings_panel", "show"));
        Assert.DoesNotContain("settings_panel", Play("click PhoneMenu ToggleObject settings_panel", "show"));
        Assert.Contains("scene Menu, timeScale 1, volume 1", Play("click PhoneMenu LoadLevel Menu", "show"));
        // LoadLevel stores OpenGr 1 and LoadLevelHome stores 0, each loading the named scene at
        // the end of the click's frame.
        Assert.Equal(1, PlayerPrefs.GetInt("OpenGr"));
        Assert.Contains("scene Loading, timeScale 1, volume 1", Play("click PhoneMenu LoadLevelHome Loading", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt("OpenGr"));
    }

    // The rules the jobs rest on.

    [Theory]
    [InlineData("99.9", 3, 1500)]
    [InlineData("99.92", 2, 1000)]
    [InlineData("199.88", 2, 1000)]
    [InlineData("199.9", 1, 500)]
    public void StarsAndCashFollowTheTimeBandsEdges(string driving, int stars, int cash)
    {
        // The reward is counted a tenth of a second after the finish is reached.
        Drive(1, driving);
        // "wait 0.2" runs 10 frames, enough for the reward's tenth of a second, so the prefs
        // already hold 500 plus the pay.
        var passed = Play("enter complete car", "wait 0.2", "show");
        Assert.Equal(stars, PlayerPrefs.GetInt("ls_1"));
        Assert.Equal(500 + cash, PlayerPrefs.GetInt("cash"));
        // Each shown star is an active object whose line begins "stars[", so their count must
        // equal the stars stored.
        Assert.Equal(stars, passed.Count(line => line.StartsWith("stars[")));
    }

    [Fact]
    public void ReplayingAnEarlierLevelPaysButOpensNoNewLevel()
    {
        Drive(1, "5");
        Play("enter complete car", "wait 0.2", "click Fall_Detector restart", "wait 5", "enter complete car", "wait 0.2");
        // Two finishes at 5 s pay 1500 each on top of 500. level_selected stays 2 because level 1
        // was already passed.
        Assert.Equal(3500, PlayerPrefs.GetInt("cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("level_selected"));
    }

    [Fact]
    public void LeavingTheStuckSpotBeforeTenSecondsBringsNoFailure()
    {
        Drive(1, "5");
        // The car leaves after 5 s, and 6 s more passes the ten-second mark of the stay without a
        // failure.
        var failed = Play("stay car stuck_spot", "wait 5", "exit car stuck_spot", "wait 6", "show");
        Assert.DoesNotContain("mission_failed", failed);
        Assert.DoesNotContain("ad: Game_Loose_Ad", failed);
    }
}
