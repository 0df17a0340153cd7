/*
 * Load is the Application.loader that Program installs: it gets a scene name and builds that
 * scene's objects straight into Engine.roots. StartScene creates every UIManager field and binds
 * each button's onClick to a handler. Level reads UIManager.instance.coinsPerLevel, so StartScene
 * must have run before any level loads. Make, Add, Button and Tween are the builders, and they
 * place objects along x only, the one axis that Program's OnScreen checks.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, as Unity loads them from its scene files: the objects, the
/// scripts on them and the scripts' fields. StartScene clears everything; a level replaces the level
/// before it and leaves the UI.
/// </summary>
public static class Scenes
{
    public static bool backAd;
    /// <summary>
    /// StartScene sits at index 0, which is the scene Program.Start loads, followed by Level1 to
    /// Level30: 31 names in all.
    /// </summary>
    public static readonly string[] all = new[] { "StartScene" }.Concat(Enumerable.Range(1, 30).Select(n => "Level" + n)).ToArray();

    public static void Load(string name)
    {
        if (name == "StartScene")
        {
            StartScene();
            return;
        }
        // Only roots whose names start with Level are removed, which means the previous level. UI
        // Root and the StartAppBackPlugin object stay.
        Engine.roots.RemoveAll(root => root.name.StartsWith("Level"));
        // Substring(5) skips the "Level" prefix, so "Level12" gives 12.
        Level(int.Parse(name.Substring(5)));
    }

    /// <summary>
    /// The new object first registers itself as a root, and SetParent then moves it under parent. A
    /// null parent keeps it a root.
    /// </summary>
    static GameObject Make(string name, Component parent, float x = 0, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.transform.localPosition = new Vector3(x, 0, 0);
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, Component parent, float x = 0, bool active = true) where T : Component, new()
    {
        return Make(name, parent, x, active).AddComponent<T>();
    }

    static Transform Button(string name, Component parent, Action click, float x = 0)
    {
        var button = Add<UIButton>(name, parent, x);
        button.onClick = click;
        return button.transform;
    }

    /// <summary>
    /// The tween moves along x only; with from and to both 0, as on the home buttons, it plays
    /// without moving anything.
    /// </summary>
    static void Tween(Component c, float from, float to)
    {
        var tween = c.gameObject.AddComponent<TweenPosition>();
        tween.from = new Vector3(from, 0, 0);
        tween.to = new Vector3(to, 0, 0);
    }

    static void StartScene()
    {
        // Drops every root and coroutine, so both the old UI and any level are gone before the new
        // UI is built.
        Engine.Clear();
        var root = new GameObject("UI Root").transform;
        var ui = root.gameObject.AddComponent<UIManager>();
        // The interstitial output prints this id, which the ad test matches.
        root.gameObject.AddComponent<AdsManager>().interstitialAdUnitId = "test-interstitial";
        var sound = root.gameObject.AddComponent<SoundManger>();
        sound.engine = Add<AudioSource>("EngineSound", root);
        sound.star = Add<AudioSource>("StarSound", root);
        UIPanel Panel(string name, Component parent, bool active = false) => Add<UIPanel>(name, parent, 0, active);

        ui.mainPanel = Panel("MainPanel", root, true);
        ui.homePanel = Panel("HomePanel", root, true);
        // The home panel slides from 0 to -2000, beyond OnScreen's 500, so its buttons stop
        // counting as on screen.
        Tween(ui.homePanel, 0, -2000);
        var home = Panel("Home", ui.homePanel, true);
        ui.home = home.gameObject;
        ui.play = Button("Play", home, ui.OnPlay);
        ui.settings = Button("Settings", home, ui.OnSetting);
        ui.upgrades = Button("Upgrades", home, ui.OnupGrade);
        ui.Help = Button("Help", home, ui.OnHelp);
        ui.exit = Button("Exit", home, ui.onExit);
        Tween(ui.play, 0, 0);
        Tween(ui.settings, 0, 0);
        Tween(ui.upgrades, 0, 0);
        var setting = Panel("Setting", ui.homePanel);
        ui.setting = setting.gameObject;
        Button("ON", setting, ui.OnSoundOnOff);
        Button("OFF", setting, ui.OnSoundOnOff);
        Button("SettingBack", setting, ui.OnSettingBack);

        // The level panel waits off-screen; three pages of ten levels lie 1000 apart on the scroll view.
        ui.levelPanel = Panel("LevelPanel", root, true);
        // At 2000 the panel is off screen until its tween brings it to 0.
        ui.levelPanel.transform.localPosition = new Vector3(2000, 0, 0);
        Tween(ui.levelPanel, 2000, 0);
        ui.levelScrollView = Add<UIScrollView>("ScrollView", ui.levelPanel);
        ui.levelScrollView.gameObject.AddComponent<SpringPanel>();
        ui.levelScreen1 = Make("LevelScreen1", ui.levelScrollView);
        ui.levelScreen2 = Make("LevelScreen2", ui.levelScrollView, 1000);
        ui.levelScreen3 = Make("LevelScreen3", ui.levelScrollView, 2000);
        var pages = new[] { ui.levelScreen1, ui.levelScreen2, ui.levelScreen3 };
        ui.Levels = Enumerable.Range(1, 30).Select(n =>
        {
            // Page (n-1)/10 and x 100*((n-1)%10)-450 place ten buttons from -450 to 450. For
            // example, n=13 goes to page 1 at -250.
            var button = Button("Level" + n, pages[(n - 1) / 10].transform, ui.OnLevelSelect, 100 * ((n - 1) % 10) - 450);
            // Label must be child 0 and Lock child 1, because DataManager and the tests reach the
            // lock through GetChild(1).
            Make("Label", button);
            Make("Lock", button);
            return button.gameObject;
        }).ToArray();
        ui.leftArrow = Button("LeftArrow", ui.levelPanel, ui.OnLeftArrow);
        ui.rightArrow = Button("RightArrow", ui.levelPanel, ui.OnRightArrow);
        Button("Back", ui.levelPanel, ui.OnBack);

        ui.loadingpanel = Panel("LoadingPanel", root);
        ui.loadingSlider = Add<UISlider>("LoadingBar", ui.loadingpanel);
        ui.inGamePlayPanel = Panel("InGamePanel", root);
        Button("Pause", ui.inGamePlayPanel, ui.OnPause);
        ui.levelDisplay = Add<UILabel>("LevelLabel", ui.inGamePlayPanel);
        ui.collectedCoins = Add<UILabel>("CoinsLabel", ui.inGamePlayPanel);
        ui.scoreDisplay = Add<UILabel>("ScoreLabel", ui.inGamePlayPanel);
        ui.flipLabel = Add<UILabel>("FlipLabel", ui.inGamePlayPanel);
        ui.coinImage = Make("CoinImage", ui.inGamePlayPanel).transform;
        ui.instructionPanel = Panel("InstructionPanel", root);
        Make("Instructions", ui.instructionPanel);
        // HelpInstructions is the inactive second child; the help test checks it through
        // GetChild(1).
        Make("HelpInstructions", ui.instructionPanel, 0, false);

        ui.pausePanel = Panel("PausePanel", root);
        Button("Continue", ui.pausePanel, ui.OnContinue);
        Button("Replay", ui.pausePanel, ui.OnReplay);
        Button("Menu", ui.pausePanel, ui.OnMenu);

        // The level-complete panel stays active and is shown by its alpha; each star's fill grows in.
        ui.levelCompletePanel = Panel("LevelCompletePanel", root, true);
        ui.levelCompletePanel.alpha = 0;
        var complete = ui.levelCompletePanel.gameObject.AddComponent<LevelComplete>();
        complete.stars = Enumerable.Range(1, 3).Select(i =>
        {
            var star = Make("Star" + i, ui.levelCompletePanel);
            // The fill starts inactive at scale zero and tweens to one. A star counts as earned
            // when its first child, the fill, is active.
            var fill = Add<TweenScale>("Fill", star.transform, 0, false);
            fill.to = Vector3.one;
            fill.transform.localScale = Vector3.zero;
            return star;
        }).ToArray();
        complete.score = Add<UILabel>("FinalScore", ui.levelCompletePanel);
        ui.NextlevelButton = Button("Next", ui.levelCompletePanel, ui.OnNextLevel).gameObject;
        // Replay and Menu repeat across panels; Program.Click picks whichever one is on screen.
        Button("Replay", ui.levelCompletePanel, ui.OnReplay);
        Button("Menu", ui.levelCompletePanel, ui.OnMenu);

        ui.gameOverPanel = Panel("GameOverPanel", root);
        Button("Repos", ui.gameOverPanel, ui.OnRepos);
        Button("Replay", ui.gameOverPanel, ui.OnReplay);
        Button("Reset", ui.gameOverPanel, ui.OnReset);
        ui.fadepanel = Panel("FadePanel", root);
        ui.fadepanel.alpha = 0;

        ui.bikeSelectionPanel = Panel("BikeSelectionPanel", root);
        // The bikes sit at 0, -1000 and -2000, so only Bike1 starts on screen.
        ui.Bikes = Enumerable.Range(0, 3).Select(i => Make("Bike" + (i + 1), ui.bikeSelectionPanel, -1000 * i).transform).ToList();
        ui.bikeLeftArrow = Button("BikeLeft", ui.bikeSelectionPanel, ui.OnLeftArrowBike);
        ui.bikeRightArrow = Button("BikeRight", ui.bikeSelectionPanel, ui.OnRightArrowBike);
        Button("Select", ui.bikeSelectionPanel, ui.OnSelectBike);

        var help = Panel("HelpPanel", root);
        ui.helpPanel = help.gameObject;
        Button("HelpBack", help, ui.OnHelpback);
        var exit = Panel("ExitPanel", root);
        ui.ExitPanel = exit.gameObject;
        Button("Yes", exit, ui.OnExitYesBtn);
        Button("No", exit, ui.OnExitNoBtn);

        // For index i, the minimum score is 100*i and the coin count is 5+i, so level 1 has a
        // minimum of 0 and 5 coins, and level 30 has 2900 and 34.
        ui.minScore = Enumerable.Range(0, 30).Select(i => 100 * i).ToArray();
        ui.coinsPerLevel = Enumerable.Range(0, 30).Select(i => 5 + i).ToArray();
        if (backAd)
        {
            // This root's name does not start with Level, so it outlives every level load.
            new GameObject("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
        }
    }

    // A level: its GameManager, the bike with its hidden ragdoll, and what the bike can touch.
    static void Level(int n)
    {
        var root = new GameObject("Level" + n).transform;
        root.gameObject.AddComponent<GameManager>();
        var bike = Add<BikeController>("Bike", root);
        bike.characterRagdoll = Make("Ragdoll", bike, 0, false);
        // Places coinsPerLevel[n-1] coins 100 apart starting at x 100, for example five coins from
        // 100 to 500 in Level1.
        for (int i = 1; i <= UIManager.instance.coinsPerLevel[n - 1]; i++)
        {
            Add<Collider2D>("Coin", root, 100 * i).gameObject.tag = "Coin";
        }
        // Finish and Ground sit at x 0; BikeController tells contacts apart only by these tags.
        Add<Collider2D>("Finish", root).gameObject.tag = "Finish";
        Add<Collider2D>("Ground", root).gameObject.tag = "Ground";
    }
}
