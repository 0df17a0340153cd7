/*
 * Runs the menu and in-game screens of a level-based bike game by switching UI panels on and off,
 * tweening menu items, loading level scenes and calling AdsManager at most screen changes. Awake
 * reads the last reached level from PlayerPrefs and hands it to DataManager, and Start caches the
 * tween components that OnPlay later plays. Level selection, next level and replay all load the
 * scene named in currentLevelName, reset BikeController's score and coins, and turn on the
 * gameplay panel with isGameStart set. On completion, ScoreCounting counts the score up, awards up
 * to three stars against minScore and reports the result to DataManager. Static fields expose the
 * current level, the start flag and this instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Set true once a level has loaded or a respawned bike has waited out its delay, and false at
    /// level start in Awake, on respawn and on completion.
    /// </summary>
    public static bool isGameStart;
    public UIScrollView levelScrollView;
    public UIPanel homePanel;
    public UIPanel levelPanel;
    public UIPanel mainPanel;
    public UIPanel loadingpanel;
    public UIPanel inGamePlayPanel;
    public UIPanel pausePanel;
    public UIPanel levelCompletePanel;
    public UIPanel gameOverPanel;
    public UIPanel fadepanel;
    public UIPanel bikeSelectionPanel;
    public UIPanel instructionPanel;
    public GameObject setting;
    public GameObject home;
    public GameObject ExitPanel;
    public GameObject helpPanel;
    public UISprite checkmarkON;
    public UISprite checkmarkOFF;
    /// <summary>
    /// minScore and coinsPerLevel are indexed by currentLevel - 1, so level 1 reads element 0 and
    /// each array needs an entry for every playable level.
    /// </summary>
    public GameObject[] Levels;
    public int[] minScore;
    public int[] coinsPerLevel;
    /// <summary>
    /// All bikes shift together by 1000 units per arrow press; bikeCounter tracks the one in view,
    /// and Update hides the arrow at each end so it stays between 0 and Bikes.Count - 1.
    /// </summary>
    public List<Transform> Bikes;
    public UILabel flipLabel;
    public UILabel levelDisplay;
    public UILabel collectedCoins;
    public UILabel scoreDisplay;
    public Transform coinImage;
    public GameObject levelScreen1;
    public GameObject levelScreen2;
    public GameObject levelScreen3;
    public UISlider loadingSlider;
    public Transform leftArrow;
    public Transform rightArrow;
    public Transform bikeLeftArrow;
    public Transform bikeRightArrow;
    public Transform play;
    public Transform settings;
    public Transform upgrades;
    public Transform Help;
    public Transform exit;
    public GameObject NextlevelButton;
    /// <summary>
    /// Filled once in Start from the matching objects; OnPlay relies on them being set.
    /// </summary>
    TweenPosition homePanelPosition;
    TweenPosition levelPanelPosition;
    TweenPosition playPosition;
    TweenPosition settingsPosition;
    TweenPosition upgradesPosition;
    TweenPosition helpPosition;
    TweenPosition exitPosition;
    /// <summary>
    /// Highest level reached, loaded from the LevelCompleted key with a default of 1, and replaced
    /// by DataManager's return value after each completed level.
    /// </summary>
    int reachedLevelNumber;
    /// <summary>
    /// Holds a scene name of the form Level plus a number; currentLevel is that number, parsed from
    /// the characters after the first five.
    /// </summary>
    public static string currentLevelName;
    public static int currentLevel;
    public static UIManager instance = null;
    DataStore ds;
    string data;
    bool flag;
    /// <summary>
    /// Works as a lock for the bike carousel: cleared when a move starts and set again when the
    /// move coroutines finish, so presses during a move are ignored.
    /// </summary>
    public static bool isLeftOrRight;
    public int bikeCounter;
    public bool isRepositionedBike;
    public Vector3 newBikePos;
    public UISlider Temp;
    static int launchcaunt = 0;
    int count = 0;
    bool LevelCompleteCheck = false;

    
    /// <summary>
    /// Sets the static instance in Awake, before any Start in the scene runs. A fresh install has
    /// no LevelCompleted key and starts at level 1.
    /// </summary>
    void Awake()
    {
     
        print("yr");
        Application.targetFrameRate = 60;
        instance = this;
        if (PlayerPrefs.HasKey("LevelCompleted"))
        {
            reachedLevelNumber = PlayerPrefs.GetInt("LevelCompleted");
        }
        else
        {
            reachedLevelNumber = 1;
        }
        Debug.Log("Reached level number : " + PlayerPrefs.GetInt("LevelCompleted"));
        DataManager.OnStart(reachedLevelNumber);
        isGameStart = false;
    }
    void Start()
    {

            // Splash and top banner are shown only with a network connection and outside the
            // Windows editor.
            if (Application.internetReachability != NetworkReachability.NotReachable && Application.platform != RuntimePlatform.WindowsEditor)
                {
                    launchcaunt++;
                    print("working.... Splash...");
                    StartApp.StartAppWrapper.showSplash();
                    AdsManager.Instance.ShowBannnerAtTop();
            }
        
        homePanelPosition = homePanel.GetComponent<TweenPosition>();
        levelPanelPosition = levelPanel.GetComponent<TweenPosition>();
        playPosition = play.GetComponent<TweenPosition>();
        settingsPosition = settings.GetComponent<TweenPosition>();
        upgradesPosition = upgrades.GetComponent<TweenPosition>();
        helpPosition = helpPanel.GetComponent<TweenPosition>();
        exitPosition = ExitPanel.GetComponent<TweenPosition>();

        // The level list opens on its first page, so there is nothing to scroll back to yet.
        leftArrow.gameObject.SetActive(false);
        // Defaults sound to ON on first launch; OnSoundOnOff overwrites it later.
        if (!PlayerPrefs.HasKey("SOUND"))
        {
            PlayerPrefs.SetString("SOUND", "ON");
        }
        // Unlocks the bike carousel so the first arrow press is accepted.
        isLeftOrRight = true;
    }

  

    void Update()
    {

        // Escape steps back one screen, testing panels in a fixed order, and only the first match
        // reacts to a press: gameplay pauses, pause resumes, settings, help and bike selection
        // return home, home opens the exit prompt and the exit prompt closes again. The level
        // panel is tested by alpha rather than active state, because OnLevelSelect sets its alpha
        // to 0 while a level loads.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (inGamePlayPanel.gameObject.activeSelf)
            {
                print("Escape Pause");
                Time.timeScale = 0.000001f;
                pausePanel.gameObject.SetActive(true);
                AdsManager.Instance.ShowInterstitial();
                inGamePlayPanel.gameObject.SetActive(false);
                print("OnPause Escape");
                StartCoroutine("FalseBooleanValue");
            }
            else if (pausePanel.gameObject.activeSelf)
            {
                print("Escape Resume");
                Time.timeScale = 1;
                pausePanel.gameObject.SetActive(false);
                inGamePlayPanel.gameObject.SetActive(true);
            }
            else if (setting.gameObject.activeSelf)
            {
                OnSettingBack();
            }
            else if (homePanel.gameObject.activeSelf)
            {
                print("Escape Exit");
                homePanel.gameObject.SetActive(false);
                ExitPanel.gameObject.SetActive(true);
            }
            else if (ExitPanel.gameObject.activeSelf)
            {
                print("Escape No");
                ExitPanel.gameObject.SetActive(false);
                homePanel.gameObject.SetActive(true);
            }
            else if (levelPanel.alpha == 1)
            {
                print("LLLL");
                OnBack();
                ExitPanel.gameObject.SetActive(false);
            }
            else if (helpPanel.gameObject.activeSelf)
            {
                print("Escape HelpNo");
                helpPanel.gameObject.SetActive(false); 
                homePanel.gameObject.SetActive(true);
            }
            else if (bikeSelectionPanel.gameObject.activeSelf)
            {
                print("escape bikesetion to main");
                bikeSelectionPanel.gameObject.SetActive(false);
                homePanel.gameObject.SetActive(true);
            }
        }
       
        // The score label is refreshed every frame from the static score.
        scoreDisplay.text = BikeController.score.ToString();

        // Level-page arrows follow the scroll target: above -1 is the first page and below -1900
        // the last. With pages 1000 apart, targets of 0, -1000 and -2000 show only right, both,
        // and only left.
        if (SpringPanel.instance.target.x > -1)
        {
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(true);
        }
        else if (SpringPanel.instance.target.x < -1900)
        {
            leftArrow.gameObject.SetActive(true);
            rightArrow.gameObject.SetActive(false);
        }
        else
        {
            leftArrow.gameObject.SetActive(true);
            rightArrow.gameObject.SetActive(true);
        }
        // The bike arrows hide at each end of the list, which keeps bikeCounter from leaving the
        // range.
        if (bikeCounter == Bikes.Count - 1)
        {
            bikeRightArrow.gameObject.SetActive(false);
        }
        else
        {
            bikeRightArrow.gameObject.SetActive(true);
        }
        if (bikeCounter == 0)
        {
            bikeLeftArrow.gameObject.SetActive(false);
        }
        else
        {
            bikeLeftArrow.gameObject.SetActive(true);
        }
        
    }
    IEnumerator FalseBooleanValue()
    {
        yield return new WaitForSeconds(0.000001f);
        flag = true;
    }
    public void OnLevelSelect()
    {
       
        // A level button whose second child is active is ignored.
        if (!UIButton.current.transform.GetChild(1).gameObject.activeSelf)
        {
            currentLevelName = UIButton.current.name;
            // The button name must be Level followed by its number, so Level12 gives currentLevel
            // 12; a shorter name or a tail that is not a number makes Substring or int.Parse
            // throw.
            currentLevel = int.Parse(currentLevelName.Substring(5));
            loadingpanel.gameObject.SetActive(true);
            StartCoroutine("LoadLevel");
            // The menus are hidden by alpha while loading, and LoadLevel sets both back to 1
            // afterwards.
            levelPanel.alpha = 0;
            homePanel.alpha = 0;

            print("Levele Selection Hide Banner");
        }
    
    }

    /// <summary>
    /// Starts the scene load without waiting on it and fills the loading slider on its own, so the
    /// bar tracks elapsed time, not load progress.
    /// </summary>
    IEnumerator LoadLevel()
    {
        levelDisplay.text = "Level " + currentLevel;
        Application.LoadLevelAsync(currentLevelName);

        // Each frame adds deltaTime times a random value from 0 to 0.5; at 60 fps the average step
        // is about 0.004, so the bar takes roughly four seconds. The loop ends only once the
        // slider reads exactly 1.
        while (loadingSlider.value != 1)
        {
            loadingSlider.value += Time.deltaTime * Random.Range(0.0f, 0.5f);
            yield return 0;
        }

        yield return new WaitForSeconds(0.5f);

        levelPanel.gameObject.SetActive(false);
        homePanel.gameObject.SetActive(false);
        loadingpanel.gameObject.SetActive(false);
        mainPanel.gameObject.SetActive(false);

        BikeController.coinsCollected = 0;
        BikeController.score = 0;
        levelPanel.alpha = 1;
        homePanel.alpha = 1;
        inGamePlayPanel.gameObject.SetActive(true);
        isGameStart = true;
        SoundManger.instance.EngineSound();
        BikeController.score = 0;
        BikeController.coinsCollected = 0;

        // Shows collected coins over the level total; level 3 reads element 2 of coinsPerLevel and
        // starts as 0/total.
        collectedCoins.text = 0 + "/" + coinsPerLevel[currentLevel - 1];

        // Instructions appear only on the first level load ever, tracked by the isForFirstTime
        // key.
        if (!PlayerPrefs.HasKey("isForFirstTime"))
        {
            instructionPanel.gameObject.SetActive(true);
            PlayerPrefs.SetInt("isForFirstTime", 1);
        }
     
        if (Application.internetReachability != NetworkReachability.NotReachable &&Application.platform != RuntimePlatform.WindowsEditor)
        {
            LevelCompleteCheck = false;
            
        }
        print("HideBanner");
    }

    /// <summary>
    /// Works out the next level from the current name: Level7 parses to 7, becomes 8, and the name
    /// becomes Level8 before the same loader runs. The slider must be reset to 0 here because
    /// LoadLevel loops until it reaches 1.
    /// </summary>
    public void OnNextLevel()
    {
        BikeController.score = 0;
        BikeController.coinsCollected = 0;
        ResetStars();
        loadingSlider.value = 0;
        mainPanel.gameObject.SetActive(true);
        loadingpanel.gameObject.SetActive(true);
        // Hides the completion screen by alpha, the same way OnGameComplete shows it.
        levelCompletePanel.alpha = 0;

        currentLevel = int.Parse(currentLevelName.Substring(5));
        currentLevel++;
        currentLevelName = "Level" + currentLevel;
        Debug.Log("OnNext");
        StartCoroutine("LoadLevel");
    }

    /// <summary>
    /// Restores normal time before leaving, because Time.timeScale carries over into the next scene
    /// and a paused value would freeze the menu.
    /// </summary>
    public void OnBack()
    {
        Time.timeScale = 1;
        ResetStars();
        Application.LoadLevel("StartScene");
        print("back home");
    }

    /// <summary>
    /// Respawns the bike after a crash without reloading the scene. It hides the ragdoll, asks
    /// GameManager for a new bike and restarts the engine sound, then WaitToRegenerateBike sets
    /// isGameStart back after about 0.7 seconds of scaled time.
    /// </summary>
    public void OnRepos()
    {
        isGameStart = false;
        BikeController.instance.characterRagdoll.SetActive(false);
        gameOverPanel.gameObject.SetActive(false);
        inGamePlayPanel.gameObject.SetActive(true);
        GameManager.instance.GenrateNewBike();
        SoundManger.instance.EngineSound();
        print("Hide xxxxxxxxxxx Banner");
        StartCoroutine(WaitToRegenerateBike());
    }
    IEnumerator WaitToRegenerateBike()
    {
        float i = 0;
        while (i < 0.7f)
        {
            i += Time.deltaTime;
            yield return 0;
        }
        isGameStart = true;
    }
    
    public void OnReset()
    {
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
        

        print("home");
        AdsManager.Instance.ShowUnityadd();
       
    }

    /// <summary>
    /// Plays the menu-item tweens backward and the panel tweens forward, using the components
    /// cached in Start.
    /// </summary>
    public void OnPlay()
    {

        home.gameObject.SetActive(false);
        levelPanel.gameObject.SetActive(true);
        playPosition.PlayReverse();
        settingsPosition.PlayReverse();
        upgradesPosition.PlayReverse();
        homePanelPosition.Play();
        levelPanelPosition.Play();
        print("Level Panel");
        AdsManager.Instance.ShowInterstitial();

    }
    public void OnupGrade()
    {
        homePanel.gameObject.SetActive(false);
        bikeSelectionPanel.gameObject.SetActive(true);
        print("UpGrade");
        AdsManager.Instance.ShowHeyzapp();

    }
    public void OnSetting()
    {
        home.gameObject.SetActive(false);
        setting.gameObject.SetActive(true);
        print("Setting");
        
        AdsManager.Instance.ShowInterstitial();
    }

    public void OnSettingBack()
    {
        home.gameObject.SetActive(true);
        setting.gameObject.SetActive(false);
        print("SettingBack And Escapw");
        AdsManager.Instance.ShowStartApp();
    }

    public void onExit()
    {
        print("exitPanel");
        homePanel.gameObject.SetActive(false);
        ExitPanel.gameObject.SetActive(true);

        AdsManager.Instance.ShowHeyzapp();
    }

    public void OnExitNoBtn()
    {
        print("NoBtnFor ExitPanel");
        homePanel.gameObject.SetActive(true);
        ExitPanel.gameObject.SetActive(false);
        AdsManager.Instance.ShowStartApp();
    }

    public void OnExitYesBtn()
    {
        Application.Quit();
    }
    public void OnHelp()
    {
        print("HelpPanel");
        homePanel.gameObject.SetActive(false);
        helpPanel.gameObject.SetActive(true);
        instructionPanel.transform.GetChild(1).gameObject.SetActive(true);
        AdsManager.Instance.ShowInterstitial();
    }
    public void OnHelpback()
    {
        print("HelpBack");
        homePanel.gameObject.SetActive(true);
        instructionPanel.transform.GetChild(1).gameObject.SetActive(false);
        helpPanel.gameObject.SetActive(false);
        instructionPanel.gameObject.SetActive(false);

     AdsManager.Instance.ShowStartApp();
    }
    
    /// <summary>
    /// Fades home out and the level panel in at half an alpha unit per second, so a full crossfade
    /// takes about two seconds.
    /// </summary>
    IEnumerator ScreenChange()
    {
        while (homePanel.alpha > 0)
        {
            homePanel.alpha -= Time.deltaTime * 0.5f;
            levelPanel.alpha += Time.deltaTime * 0.5f;
            yield return 0;
        }
    }

    /// <summary>
    /// Enables the scroll view's SpringPanel so it moves toward the new target, then shifts the
    /// target one 1000-unit page; going from -1000 to 0 passes -1 and hides the left arrow.
    /// </summary>
    public void OnLeftArrow()
    {
        rightArrow.gameObject.SetActive(true);
        levelScrollView.GetComponent<SpringPanel>().enabled = true;
        SpringPanel.instance.target.x += 1000;
        
        if (SpringPanel.instance.target.x > -1)
        {
            leftArrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Going from -1000 to -2000 passes -1900 and hides the right arrow.
    /// </summary>
    public void OnRightArrow()
    {
        leftArrow.gameObject.SetActive(true);
        levelScrollView.GetComponent<SpringPanel>().enabled = true;
        SpringPanel.instance.target.x -= 1000;
        
        if (SpringPanel.instance.target.x < -1900)
        {
            rightArrow.gameObject.SetActive(false);
        }
    }
    
   
    public void OnPause()
    {
        // Time is slowed almost to a stop, the same as the Escape pause path in Update.
        Time.timeScale = 0.000001f;
        pausePanel.gameObject.SetActive(true);
        print("OnPause");
        AdsManager.Instance.ShowInterstitial();
        inGamePlayPanel.gameObject.SetActive(false);
    }

    public void OnContinue()
    {
        Time.timeScale = 1;
        pausePanel.gameObject.SetActive(false);
        inGamePlayPanel.gameObject.SetActive(true);
        print("OnContinue");
    }
    
    /// <summary>
    /// Clears score, coins and stars, then sets timeScale back to 1 before starting the fade. The
    /// fade steps by Time.deltaTime, which would barely move if the pause value were still in
    /// force.
    /// </summary>
    public void OnReplay()
    {
        BikeController.score = 0;
        BikeController.coinsCollected = 0;
        ResetStars();
        gameOverPanel.gameObject.SetActive(false);
        pausePanel.gameObject.SetActive(false);
        loadingSlider.value = 0;
        Time.timeScale = 1;
        fadepanel.gameObject.SetActive(true);
        StartCoroutine(FadeInOut());
        print("OnReplay");
    }

    /// <summary>
    /// Fades in at one alpha unit per second and waits on the async scene load before fading back
    /// out. It then rebuilds the gameplay UI as LoadLevel does, but without the loading slider or
    /// the first-time instructions.
    /// </summary>
    IEnumerator FadeInOut()
    {
        while (fadepanel.alpha != 1)
        {
            fadepanel.alpha += Time.deltaTime;
            yield return 0;
        }

        yield return Application.LoadLevelAsync(currentLevelName);

        while (fadepanel.alpha != 0)
        {
            fadepanel.alpha -= Time.deltaTime;
            yield return 0;
        }

        yield return new WaitForSeconds(0.5f);

        levelPanel.gameObject.SetActive(false);
        homePanel.gameObject.SetActive(false);
        loadingpanel.gameObject.SetActive(false);
        mainPanel.gameObject.SetActive(false);

        levelPanel.alpha = 1;
        homePanel.alpha = 1;
        inGamePlayPanel.gameObject.SetActive(true);
        collectedCoins.text = 0 + "/" + coinsPerLevel[currentLevel - 1];
        isGameStart = true;

       
        SoundManger.instance.EngineSound();
       
        print("Hider xxxxxxxxx");
        if (Application.internetReachability != NetworkReachability.NotReachable && Application.platform != RuntimePlatform.WindowsEditor)
        {
            LevelCompleteCheck = false;
        }
    }
    
    public void OnMenu()
    {
        
        // Restores normal time before loading StartScene, as OnBack does.
        Time.timeScale = 1;
        ResetStars();
        Application.LoadLevel("StartScene");
        print("go home");

        AdsManager.Instance.ShowUnityadd();
    }

    /// <summary>
    /// Stops play, hides the gameplay panel, shows the completion panel by alpha and starts the
    /// score count. On level 30 the Next button is hidden, so the completion screen offers no
    /// Level31.
    /// </summary>
    public void OnGameComplete()
    {
        print("Complete Winner");
        AdsManager.Instance.ShowInterstitial();
        count++;
        if (Application.internetReachability != NetworkReachability.NotReachable && Application.platform != RuntimePlatform.WindowsEditor)
        {
            if(!LevelCompleteCheck)
            {
                LevelCompleteCheck = true;
                if(count == 5)
                {
                    count = 0;
                }
            }
        }
        isGameStart = false;
        inGamePlayPanel.gameObject.SetActive(false);

        if (currentLevel == 30)
        {
            NextlevelButton.SetActive(false);
        }

        levelCompletePanel.alpha = 1;
        StartCoroutine("ScoreCounting");
    }
    /// <summary>
    /// Shrinks the first three star fills to zero scale so their tweens start again from nothing.
    /// This happens only while the completion panel object is active, and LevelComplete's stars
    /// needs at least three entries.
    /// </summary>
    private void ResetStars()
    {
        if (levelCompletePanel.gameObject.activeSelf)
        {
            for (int i = 0; i < 3; i++)
            {
                LevelComplete.instance.stars[i].transform.GetChild(0).localScale = Vector3.zero;
            }
            levelCompletePanel.alpha = 0;
        }
    }
    /// <summary>
    /// Counts up by 20 per frame, clamped to the final score; a score of 1350 takes 68 frames, with
    /// the last step going from 1340 to 1350. A score of 0 skips the loop and reports zero stars.
    /// </summary>
    IEnumerator ScoreCounting()
    {
        int stars = 0;
        int counter = 0;
        while(counter != BikeController.score)
        {
            counter += 20;
            if (counter > BikeController.score)
            {
                counter = BikeController.score;
            }
            // Star limits are strict. With minScore 1000 and a score of 1350, the player gets one
            // star above 1000 and a second above 1200, but no third, which needs more than 1500.
            // Each star fills, tweens and sounds once, on the frame the count first passes its limit.
            if (counter > minScore[currentLevel - 1] && stars < 1)
            {
                LevelComplete.instance.stars[0].transform.GetChild(0).gameObject.SetActive(true);
                LevelComplete.instance.stars[0].transform.GetChild(0).GetComponent<TweenScale>().Play();
                SoundManger.instance.StarSound();
                stars = 1;
            }

            if (counter > minScore[currentLevel - 1] + 200 && stars < 2)
            {
                LevelComplete.instance.stars[1].transform.GetChild(0).gameObject.SetActive(true);
                LevelComplete.instance.stars[1].transform.GetChild(0).GetComponent<TweenScale>().Play();
                SoundManger.instance.StarSound();
                stars = 2;
            }

            if (counter > minScore[currentLevel - 1] + 500 && stars < 3)
            {
                LevelComplete.instance.stars[2].transform.GetChild(0).gameObject.SetActive(true);
                LevelComplete.instance.stars[2].transform.GetChild(0).GetComponent<TweenScale>().Play();
                SoundManger.instance.StarSound();
                stars = 3;
            }

            LevelComplete.instance.score.text = counter.ToString();
            yield return 0;
        }

        // Stars is reported only after the count ends, and DataManager's result replaces the
        // reached level that Awake loaded.
        reachedLevelNumber = DataManager.OnLevelComplete(reachedLevelNumber, currentLevelName, stars);
    }

    /// <summary>
    /// Leaves the game-over panel up until OnRepos, OnReplay or OnMenu takes over.
    /// </summary>
    public void OnGameOver()
    {
        inGamePlayPanel.gameObject.SetActive(false);
        gameOverPanel.gameObject.SetActive(true);
        print("Whether gameover");
        
        AdsManager.Instance.ShowInterstitial();
    }

   

    /// <summary>
    /// Reads the pressed button's name; only ON or OFF change the stored value, and any other name
    /// leaves it alone.
    /// </summary>
    public void OnSoundOnOff()
    {
        if (UIButton.current.name.Equals("ON"))
        {
            PlayerPrefs.SetString("SOUND", "ON");
            
        }
        if (UIButton.current.name.Equals("OFF"))
        {
            PlayerPrefs.SetString("SOUND", "OFF");          
        }
    }

    /// <summary>
    /// Ignored while a move is running. Otherwise it lowers the counter, locks the carousel and
    /// starts one move per bike, shifting each by -1000 on x.
    /// </summary>
    public void OnLeftArrowBike()
    {
        if (isLeftOrRight)
        {
            bikeCounter--;
            isLeftOrRight = false;
            foreach (Transform bike in Bikes)
            {
                StartCoroutine(moveBike(bike, bike.localPosition - new Vector3(1000, 0, 0)));
            }
        }
        
    }

    /// <summary>
    /// Mirror of OnLeftArrowBike: the counter rises and every bike shifts by +1000 on x.
    /// </summary>
    public void OnRightArrowBike()
    {
        if (isLeftOrRight)
        {
            bikeCounter++;
            isLeftOrRight = false;
            foreach (Transform bike in Bikes)
            {
                StartCoroutine(moveBike(bike, bike.localPosition + new Vector3(1000, 0, 0)));
            }
        }
       
    }

    /// <summary>
    /// Returns from bike selection to the home and main panels; bikeCounter keeps its value.
    /// </summary>
    public void OnSelectBike()
    {
        homePanel.gameObject.SetActive(true);
        mainPanel.gameObject.SetActive(true);
        bikeSelectionPanel.gameObject.SetActive(false);
        print("Back Selection Bike");
        AdsManager.Instance.ShowStartApp();
    }

    /// <summary>
    /// Lerps from the current position with a growing factor, so the bike eases in and lands on
    /// newPos once i passes 1, after about a second. All bikes start on the same frame with the
    /// same deltaTime, so they finish together and reopen the lock.
    /// </summary>
    IEnumerator moveBike(Transform bike, Vector3 newPos)
    {
        float i = 0;
        while (i < 1)
        {
            i += Time.deltaTime;
            bike.localPosition = Vector3.Lerp(bike.localPosition, newPos, i);
            yield return 0;
        }
        isLeftOrRight = true;
    }

    void OnDisable()
    {
    }
}
