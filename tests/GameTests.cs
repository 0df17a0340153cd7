/*
 * Each test rebuilds the game with Program.Start and drives it with the same command lines a user
 * would type. It then checks the scene, the UIManager fields and the printed ad and sound lines.
 * The game keeps its state in statics (Engine.roots, PlayerPrefs and its file, Console output), so
 * parallel runs are turned off and the constructor clears prefs and captures output before each
 * test. Helpers write saved progress before Start, because the start scene reads it when it loads.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's scenes and commands, as a player would.</summary>
public class GameTests
{
    /// <summary>
    /// Each test gets a new instance and so a fresh writer, which means assertions on ad: and
    /// sound: lines only see that test's output.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // DeleteAll also rewrites PlayerPrefs.txt, so progress saved by an earlier test or run
        // cannot leak in.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    static UIManager ui => UIManager.instance;

    static void Do(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Command(line);
        }
    }

    static bool Active(GameObject o) => o.activeInHierarchy;

    static bool Active(Component c) => Active(c.gameObject);

    /// <summary>
    /// Child 1 of a level button is its lock. activeSelf is used because buttons on other pages may
    /// be inactive in the hierarchy.
    /// </summary>
    static bool Locked(int level) => ui.Levels[level - 1].transform.GetChild(1).gameObject.activeSelf;

    static int Stars() => LevelComplete.instance.stars.Count(s => s.transform.GetChild(0).gameObject.activeSelf);

    // Starts the game with the newest level reached, and plays the level, paging to it.
    static void PlayLevel(int level, int reached = 1, params string[] args)
    {
        // Written before Start so that the lock setup at launch sees it, as the locking test
        // shows.
        PlayerPrefs.SetInt("LevelCompleted", reached);
        Program.Start(args);
        Do("click Play");
        // One RightArrow click per page of ten, for example two clicks for level 30.
        for (int page = 0; page < (level - 1) / 10; page++)
        {
            Do("click RightArrow");
        }
        // The click runs two seconds of frames, and wait 6 adds 360 more before the caller checks
        // the level.
        Do("click Level" + level, "wait 6");
    }

    static void Finish(int coins)
    {
        for (int i = 0; i < coins; i++)
        {
            Do("hit Coin");
        }
        Do("hit Finish", "wait 3");
    }

    [Fact]
    public void LaunchLocksLevelsAboveProgressAndShowsAdsOnline()
    {
        // With 3 reached, levels 1 to 3 are open and level 4 is locked, since DataManager locks
        // every level above the one reached.
        PlayerPrefs.SetInt("LevelCompleted", 3);
        Program.Start("--online");
        Assert.False(Locked(3));
        Assert.True(Locked(4));
        Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
        Assert.Contains("ad: StartApp splash", output.ToString());
        Assert.Contains("ad: StartApp banner at TOP", output.ToString());
    }

    [Fact]
    public void LaunchOfflineShowsNoSplash()
    {
        Program.Start();
        Assert.DoesNotContain("ad:", output.ToString());
    }

    [Fact]
    public void PlayBringsInTheLevelPanel()
    {
        Program.Start();
        Do("click Play");
        Assert.False(ui.home.activeSelf);
        // The level panel's tween from 2000 to 0 has finished within the click's two seconds.
        Assert.Equal(0, ui.levelPanel.transform.localPosition.x);
        Assert.Contains("ad: Google Mobile Ads interstitial", output.ToString());
    }

    [Fact]
    public void ArrowsPageTheLevelsAndHideAtTheEnds()
    {
        Program.Start();
        Do("click Play", "click RightArrow");
        Assert.Equal(-1000, ui.levelScrollView.transform.localPosition.x);
        Assert.True(Active(ui.leftArrow) && Active(ui.rightArrow));
        Do("click RightArrow");
        Assert.False(Active(ui.rightArrow));
        Do("click LeftArrow", "click LeftArrow");
        Assert.False(Active(ui.leftArrow));
        Assert.Equal(0, ui.levelScrollView.transform.localPosition.x);
    }

    [Fact]
    public void ChoosingALevelLoadsItWithTheHud()
    {
        PlayLevel(1);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.True(Active(ui.inGamePlayPanel));
        Assert.Equal("Level 1", ui.levelDisplay.text);
        // 5 comes from coinsPerLevel[0].
        Assert.Equal("0/5", ui.collectedCoins.text);
        Assert.Contains("sound: EngineSound", output.ToString());
        Assert.True(Active(ui.instructionPanel));
    }

    [Fact]
    public void InstructionsShowOnlyOnTheFirstLoad()
    {
        PlayerPrefs.SetInt("isForFirstTime", 1);
        PlayLevel(1);
        Assert.False(Active(ui.instructionPanel));
    }

    [Fact]
    public void LockedLevelIsIgnored()
    {
        Program.Start();
        Do("click Play", "click Level2");
        Assert.False(Active(ui.loadingpanel));
        Assert.Equal("StartScene", Application.loadedLevelName);
    }

    [Fact]
    public void CoinsScoreAndACrashEndsTheRide()
    {
        PlayLevel(1);
        Do("hit Coin");
        Assert.Equal(100, BikeController.score);
        Assert.Equal("1/5", ui.collectedCoins.text);
        Assert.Equal("100", ui.scoreDisplay.text);
        // The bike is moved by hand so that the crash records a position other than 0.
        BikeController.instance.transform.localPosition = new Vector3(300, 0, 0);
        Do("hit Ground");
        Assert.Equal(300, ui.newBikePos.x);
        Assert.True(BikeController.instance.characterRagdoll.activeSelf);
        Assert.True(Active(ui.gameOverPanel));
    }

    [Fact]
    public void ContactsCountOnlyInPlay()
    {
        PlayLevel(1);
        // Finish ends play, so the coin hit after it scores nothing.
        Do("hit Finish", "hit Coin");
        Assert.Equal(0, BikeController.score);
    }

    [Fact]
    public void CompletingALevelCountsTheScoreAndSavesProgress()
    {
        PlayLevel(1);
        Finish(1);
        Assert.Equal("100", LevelComplete.instance.score.text);
        Assert.Equal(1, Stars());
        Assert.Single(output.ToString().Split('\n'), l => l.Contains("sound: StarSound"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCompleted"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.True(Active(ui.NextlevelButton));
    }

    /// <summary>
    /// Each coin is 100 points, so the rows test scores of 200 and 500 on level 1 and 100 on level
    /// 2, whose minimum score is 100.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 1)]
    [InlineData(1, 5, 2)]
    [InlineData(2, 1, 0)]
    public void StarLimitsAreStrict(int level, int coins, int stars)
    {
        // Setting reached to the level itself keeps that level unlocked.
        PlayLevel(level, level);
        Finish(coins);
        Assert.Equal(stars, Stars());
    }

    [Fact]
    public void LastLevelOffersNoNextLevel()
    {
        PlayLevel(30, 30);
        Finish(0);
        Assert.False(ui.NextlevelButton.activeSelf);
    }

    [Fact]
    public void CompletingAnOlderLevelKeepsProgressAndBestStars()
    {
        // Level 1 already holds 2 stars, and 3 is reached. A 1-star finish of the older level
        // keeps both values.
        PlayerPrefs.SetInt("Level1", 2);
        PlayLevel(1, 3);
        Finish(1);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelCompleted"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void NextLevelLoadsTheFollowingLevel()
    {
        PlayLevel(1);
        Finish(0);
        Do("click Next", "wait 6");
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.Equal("Level 2", ui.levelDisplay.text);
        Assert.True(Active(ui.inGamePlayPanel));
    }

    [Fact]
    public void PauseFreezesTimeUntilContinue()
    {
        PlayLevel(1);
        Do("click Pause");
        // Compared with a bound, because the pause need not set exactly zero.
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(Active(ui.pausePanel));
        Do("click Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active(ui.inGamePlayPanel));
    }

    [Fact]
    public void ReplayReloadsTheLevelAndPlayResumes()
    {
        PlayLevel(1);
        Do("hit Coin", "click Pause", "click Replay", "wait 2");
        Assert.Equal(1, Time.timeScale);
        Assert.True(UIManager.isGameStart);
        Assert.Equal("0/5", ui.collectedCoins.text);
        Do("hit Coin");
        Assert.Equal(100, BikeController.score);
    }

    [Fact]
    public void RepositionPutsTheBikeBackAndPlayResumes()
    {
        PlayLevel(1);
        BikeController.instance.transform.localPosition = new Vector3(300, 0, 0);
        Do("hit Ground");
        BikeController.instance.transform.localPosition = Vector3.zero;
        // Called directly because the click command would run two seconds of frames before the
        // check below.
        ui.OnRepos();
        Assert.False(UIManager.isGameStart);
        // 45 frames.
        Do("wait 0.75");
        Assert.True(UIManager.isGameStart);
        Assert.False(BikeController.instance.characterRagdoll.activeSelf);
        Assert.Equal(300, BikeController.instance.transform.localPosition.x);
        Assert.True(Active(ui.inGamePlayPanel));
    }

    [Fact]
    public void MenuBackAndResetReloadTheStartScene()
    {
        PlayLevel(1);
        Finish(0);
        Do("click Menu");
        Assert.False(Locked(2));
        Do("click Play", "click Back");
        Assert.True(Active(ui.home));
        // Level2 is open because Level1 was finished above.
        Do("click Play", "click Level2", "wait 6", "hit Ground", "click Reset");
        Assert.Equal("StartScene", Application.loadedLevelName);
        Assert.True(Active(ui.home));
    }

    [Fact]
    public void SettingsStoreTheSound()
    {
        Program.Start();
        Do("click Settings", "click OFF");
        Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
        Do("click SettingBack", "click Settings", "click ON", "click SettingBack");
        Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
        Assert.True(Active(ui.home));
    }

    [Fact]
    public void SoundOffKeepsTheGameSilent()
    {
        PlayerPrefs.SetString("SOUND", "OFF");
        PlayLevel(1);
        // Three coins give 300 points and 2 stars with sound OFF, and no sound: line is printed.
        Finish(3);
        Assert.Equal(2, Stars());
        Assert.DoesNotContain("sound:", output.ToString());
    }

    [Fact]
    public void BikeArrowsSlideTheBikesAndHideAtTheEnds()
    {
        Program.Start();
        Do("click Upgrades");
        Assert.False(Active(ui.bikeLeftArrow));
        Do("click BikeRight", "click BikeRight");
        // Bike3 starts at -2000, so two right clicks bring it to 0.
        Assert.Equal(0, ui.Bikes[2].localPosition.x);
        Assert.False(Active(ui.bikeRightArrow));
        Do("click Select");
        Assert.True(Active(ui.homePanel));
        Assert.False(Active(ui.bikeSelectionPanel));
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        Program.Start();
        Do("click Help");
        Assert.True(Active(ui.helpPanel));
        Assert.True(ui.instructionPanel.transform.GetChild(1).gameObject.activeSelf);
        Do("click HelpBack");
        Assert.False(Active(ui.helpPanel));
        Assert.True(Active(ui.homePanel));
    }

    [Fact]
    public void ExitAsksAndQuits()
    {
        Program.Start();
        Do("click Exit", "click No");
        Assert.True(Active(ui.homePanel));
        Do("click Exit", "click Yes");
        Assert.True(Application.hasQuit);
    }

    // The first active panel takes the back key: play, pause, settings, home, exit, then the level panel.
    [Fact]
    public void BackKeyGoesToTheFirstActivePanel()
    {
        PlayLevel(1);
        Do("key escape");
        Assert.True(Active(ui.pausePanel));
        Do("key escape");
        Assert.True(Active(ui.inGamePlayPanel));
        Finish(0);
        Do("key escape");
        Assert.Equal("StartScene", Application.loadedLevelName);
        Do("click Settings", "key escape");
        Assert.True(Active(ui.home));
        // One escape from Settings goes back to home and must not open the exit panel as well.
        Assert.False(ui.ExitPanel.activeSelf);
        Do("key escape");
        Assert.True(Active(ui.ExitPanel));
        Do("key escape");
        Assert.True(Active(ui.homePanel));
    }

    [Fact]
    public void BackAdShowsOnceThenTheBackKeyQuits()
    {
        Program.Start("--back-ad");
        // The first escape is taken by the back ad; the next one finds no ad loaded and quits.
        Do("key escape");
        Assert.Contains("ad: StartApp interstitial", output.ToString());
        Assert.False(Application.hasQuit);
        Do("key escape");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void EachAdReachesItsNetwork()
    {
        Program.Start();
        AdsManager.Instance.ShowBannnerAtTop();
        AdsManager.Instance.ShowStartApp();
        AdsManager.Instance.ShowInterstitial();
        // ShowInterstitial requests the next ad right after showing one, and LoadAd marks it
        // loaded at once, so the second call shows as well.
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowUnityadd();
        AdsManager.Instance.ShowHeyzapp();
        // Split on Environment.NewLine to match the line ends that Console.WriteLine writes.
        var ads = output.ToString().Split(Environment.NewLine).Where(l => l.StartsWith("ad: "));
        Assert.Equal(new[] { "ad: StartApp banner at TOP", "ad: StartApp interstitial", "ad: Google Mobile Ads interstitial test-interstitial",
            "ad: Google Mobile Ads interstitial test-interstitial", "ad: Unity Ads", "ad: Heyzap interstitial" }, ads);
    }
}
