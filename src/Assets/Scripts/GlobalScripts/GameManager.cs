/*
 * Runs one gameplay scene. On start it reads the saved mode (1 to 5), that mode's level and the
 * selected rod from PlayerPrefs. It then turns on the matching player, controls, level, fish set
 * and skybox, and sets a countdown time and catch target through the ModeHandling methods. A
 * coroutine, TimerCall, restarts itself and ticks the countdown while isUpdate is true. When time
 * reaches zero it freezes the game and opens a rewarded-ad popup, whose loading bar sends the
 * player to the game-over scene once it fills. The public handlers pause, resume, restart, add
 * time after a rewarded ad, raise unlock progress and return to the menu, adjusting GameConstants
 * flags and Time.timeScale as they go.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;

/// <summary>
/// The public arrays are indexed either by the saved "Mode" minus one or by the saved "SelectRod"
/// value, so their lengths must cover every value those keys can hold.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Panels switched by the handlers below: StartPanal opens on level 1 of a mode, HelpBg on
    /// later levels with new objectives, RewardedPopup when the countdown runs out, and PauseDialog
    /// during a pause.
    /// </summary>
    public GameObject StartPanal, VideoAdMessage, ObjectiveDescription, levelComplete, fail, RewardedBtn, PauseDialog, RateUs, RewardedPopup, HelpBg, Gameplay, UrgentCallBg;

    [Header("=> Game Levels")]
    public GameObject[] Levels;

    [Header("=> SpawnPoints")]
    public GameObject[] SpawnPoint;

    [Header("=> Fishes & Color Fishes")]
    public GameObject[] FishesMode;

    [Header("=> Fishes & Color Fishes")]
    public GameObject[] BoatFishesLevel;

    /// <summary>
    /// ColorFishes elements in use: 0 for stream levels 6 to 10 and 16 to 20, 2 for the timed snow
    /// event in TimerCall, 3 for every forest level, and 4 for snow levels 11 to 20.
    /// GamePlayControls is indexed by SelectRod, like Player.
    /// </summary>
    public GameObject[] ColorFishes, GamePlayControls;
    int count, j;
    /// <summary>
    /// Seconds left on the countdown. ModeHandling methods set it, TimerCall lowers it, and
    /// RewardedCall adds 40. It is static, so its value stays after a scene reload until a
    /// ModeHandling method assigns it again.
    /// </summary>
    public static float time;
    public Text TimeText, CountText, CoinsTxt;
    /// <summary>
    /// isUpdate gates each TimerCall tick and decides whether the chain continues. isAds makes sure
    /// the timeout popup is set up only once after time reaches zero, until RewardedCall clears it.
    /// </summary>
    bool isUpdate, isAds;
    static bool Iswin = false;
    AsyncOperation async;
    /// <summary>
    /// Radial or bar fill shown in the rewarded popup; TimerCall grows it by 0.003 per tick while
    /// "Rewarded" is 1.
    /// </summary>
    public Image Loading;
    FisherScript obj;
    /// <summary>
    /// Both arrays are indexed by SelectRod; WalkPlayer is turned on only in mode 2.
    /// </summary>
    public GameObject[] Player, WalkPlayer;

    /// <summary>
    /// Points to the first GameManager that runs Awake; later instances leave it unchanged.
    /// </summary>
    public static GameManager instance;
    void Awake()
    {
        // Clearing "Rewarded" here stops a value left from an earlier scene from starting the
        // popup loading bar on the first timer tick.
        PlayerPrefs.SetInt("Rewarded", 0);
        if (instance == null)
        {
            instance = this;

        }

    }

    // Use this for initialization
    void Start()
    {
        // LoadGameData decides isUpdate, so it has to run before the check below.
        LoadGameData();
        if (isUpdate)
        {
            // Levels that show an objective panel keep isUpdate false, and so do boat levels 5 and
            // 11, which never set it; there the countdown waits until StartingGame starts it.
            StartCoroutine(TimerCall());
        }

    }

    /// <summary>
    /// Chooses the level key by mode: 1 uses "Level", 2 "LevelStream", 3 "LevelBoat", 4 "LevelSnow"
    /// and 5 "LevelForest". It copies that key into GameConstants.currentLevelNumber, calls the
    /// matching ModeHandling method for time and target, and picks the skybox and the objective
    /// panel.
    /// </summary>
    void LoadGameData()
    {
        // If this check fails, mode and level are reset to 0 and the "Menu" scene loads instead of
        // setting up gameplay.
        if ((Player != null) && (Levels != null) && (FishesMode != null) && (GamePlayControls != null) && (Player != null) && (BoatFishesLevel != null) && (ColorFishes != null) || (SpawnPoint != null))
        {
            print(GameConstants.currentModeNumber);
            // All help flags are cleared on every load, so each "== 0" check below passes and the
            // objective panel shows whenever the level matches, even after HelpCall set "Help" to
            // 1.
            PlayerPrefs.SetInt("Help", 0);
            PlayerPrefs.SetInt("HelpStream", 0);
            PlayerPrefs.SetInt("HelpSnow", 0);
            PlayerPrefs.SetInt("HelpBoat", 0);
            PlayerPrefs.SetInt("HelpForest", 0);
            // Pause and timeout leave Time.timeScale at 0, and Restart reloads the scene without
            // resetting it, so gameplay would stay frozen without this line.
            Time.timeScale = 1;

            // SelectRod picks the single rig and control set to enable; for example, a value of 2
            // enables Player[2] and GamePlayControls[2].
            Player[PlayerPrefs.GetInt("SelectRod")].SetActive(true);
            GamePlayControls[PlayerPrefs.GetInt("SelectRod")].SetActive(true);
            // Example: Mode 3 moves the player to SpawnPoint[2] and enables Levels[2] and
            // FishesMode[2]. An unset Mode falls back to 1, which gives index 0.
            Player[PlayerPrefs.GetInt("SelectRod")].transform.position = SpawnPoint[PlayerPrefs.GetInt("Mode", 1) - 1].transform.position;
            Levels[PlayerPrefs.GetInt("Mode", 1) - 1].SetActive(true);
            FishesMode[PlayerPrefs.GetInt("Mode", 1) - 1].SetActive(true);
            // Read without the default of 1 used above, so an unset "Mode" gives 0 here and none
            // of the mode branches below runs.
            GameConstants.currentModeNumber = PlayerPrefs.GetInt("Mode");
            // The event is sent before the level number is refreshed below, so it reports whatever
            // currentLevelNumber held from the previous scene.
            Analytics.CustomEvent("Game Play Start", new Dictionary<string, object> {
                                { "Current Mode Name - ", GameConstants.currentModeNumber },
                                { "Current Level # - ", GameConstants.currentLevelNumber },
                            });

            // Each mode branch reads its level, calls its ModeHandling method, sets the skybox and
            // decides whether the countdown starts now or after an objective panel.
            if (GameConstants.currentModeNumber == 1)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("Level");
                ModeHandlingSimple();
                // Skybox indices in use: 0 for modes 1 and 5, 1 for snow and 2 for stream and
                // boat, so the array needs at least three entries.
                RenderSettings.skybox = Skybox[0];
                // On level 1 the objective text _objectives[0] opens on StartPanal, and the timer
                // waits for StartingGame.
                if (PlayerPrefs.GetInt("Level") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("Help") == 0)
                    {
                        _gameObjectives.text = _objectives[0];
                        StartPanal.SetActive(true);
                    }
                }
                else
                {
                    isUpdate = true;
                }
            }
            else if (GameConstants.currentModeNumber == 2)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelStream");
                print("Current level No. - " + GameConstants.currentLevelNumber + "--" + time);
                ModeHandlingStream();
                // Stream mode also enables the walking rig that matches the selected rod.
                WalkPlayer[PlayerPrefs.GetInt("SelectRod")].SetActive(true);
                RenderSettings.skybox = Skybox[2];
                if (PlayerPrefs.GetInt("LevelStream") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpStream") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[1];
                        StartPanal.SetActive(true);
                    }
                }
                else
                {
                    isUpdate = true;
                }
            }
            else if (GameConstants.currentModeNumber == 3)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelBoat");
                print("Current level No. - " + GameConstants.currentLevelNumber);
                ModeHandlingBoat();
                RenderSettings.skybox = Skybox[2];
                if (PlayerPrefs.GetInt("LevelBoat") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpBoat") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[2];
                        StartPanal.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("LevelBoat") == 5)
                {
                    if (PlayerPrefs.GetInt("HelpBoat") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[3];
                        HelpBg.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("LevelBoat") == 11)
                {
                    if (PlayerPrefs.GetInt("HelpBoat") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[4];
                        HelpBg.SetActive(true);
                    }
                }

                else
                {
                    isUpdate = true;
                }
            }
            else if (GameConstants.currentModeNumber == 4)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelSnow");
                print("Current level No. - " + GameConstants.currentLevelNumber);
                // Snow mode also copies the spawn rotation, not just the position set earlier.
                Player[PlayerPrefs.GetInt("SelectRod")].transform.rotation = SpawnPoint[PlayerPrefs.GetInt("Mode", 1) - 1].transform.rotation;
                ModeHandlingSnow();
                RenderSettings.skybox = Skybox[1];
                if (PlayerPrefs.GetInt("LevelSnow") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpSnow") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[5];
                        StartPanal.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("LevelSnow") == 11)
                {
                    // Snow level 11 holds the countdown and shows objective 6 on HelpBg.
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpSnow") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[6];
                        HelpBg.SetActive(true);
                    }
                }
                else
                {
                    print("else");
                    isUpdate = true;
                }

            }
            else if (GameConstants.currentModeNumber == 5)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelForest");
                print("Current level No. - " + GameConstants.currentLevelNumber);
                ModeHandlingForest();
                RenderSettings.skybox = Skybox[0];
                if (PlayerPrefs.GetInt("LevelForest") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpForest") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[7];
                        StartPanal.SetActive(true);
                    }
                }
                else
                {
                    isUpdate = true;
                }
            }
            // Shows the saved coin total; concatenating with "" turns the int into text.
            CoinsTxt.text = "" + PlayerPrefs.GetInt("Coins");
        }
        else
        {
            print("GamePlay Get Null So Go to MainMenu");
            // Fallback path: mode and level are cleared so the menu starts with no selection.
            GameConstants.currentModeNumber = 0;
            GameConstants.currentLevelNumber = 0;
            SceneManager.LoadScene("Menu");
        }

    }
    void AdsManager_rewardedCompleted()
    {
    }
    #region ModeHandling
    /// <summary>
    /// Sets the time and catch target for mode 1 in bands. Example: level 4 falls in the 3 to 5
    /// band, giving time 70 and TotalEnemy 4, with "0 / 4" shown. Levels outside 1 to 20 change
    /// nothing, so time keeps its last static value.
    /// </summary>
    void ModeHandlingSimple()
    {
        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
        {
            time = 40f;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("Level");
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
        {
            time = 70f;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("Level");
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 6 && GameConstants.currentLevelNumber <= 10)
        {
            time = 35f;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("Level");
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            print(" 6 - 10 - " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 15)
        {
            // From level 11 on, the target no longer follows the level number and is fixed at 8.
            GameConstants.TotalEnemy = 8;
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            time = 150f;
            print(" 11 - 15");
        }
        else if (GameConstants.currentLevelNumber >= 16 && GameConstants.currentLevelNumber <= 20)
        {
            GameConstants.TotalEnemy = 8;
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            time = 300f;
            print(" 16 - 20  " + GameConstants.TotalEnemy);
        }
    }
    /// <summary>
    /// Stream levels 1 to 5 use the level number as the target. Levels 6 to 10 and 16 to 20 use the
    /// table 1, 2, 3, 4, 4 and enable ColorFishes[0]. Levels 11 to 15 set a target and time for
    /// each level; for example, level 13 gives 5 fish and 140 seconds.
    /// </summary>
    void ModeHandlingStream()
    {

        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
        {

            time = 40f;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelStream");
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
        {
            time = 70f;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelStream");
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 6 && GameConstants.currentLevelNumber <= 10)
        {
            time = 35f;
            // These are separate ifs rather than else-ifs, but only one can match the level, so
            // the result is the same.
            if (GameConstants.currentLevelNumber == 6)
            {
                GameConstants.TotalEnemy = 1;
            }
            if (GameConstants.currentLevelNumber == 7)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 8)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 9)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 10)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            ColorFishes[0].SetActive(true);
            print(" 6 - 10 - " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 15)
        {
            // In this band both time and target are set for each level, so a level value that
            // matched none of the ifs would keep the earlier time.
            if (GameConstants.currentLevelNumber == 11)
            {
                GameConstants.TotalEnemy = 2;
                time = 85f;
            }

            if (GameConstants.currentLevelNumber == 12)
            {
                GameConstants.TotalEnemy = 4;
                time = 90f;
            }
            if (GameConstants.currentLevelNumber == 13)
            {
                GameConstants.TotalEnemy = 5;
                time = 140f;
            }
            if (GameConstants.currentLevelNumber == 14)
            {
                GameConstants.TotalEnemy = 6;
                time = 150f;
            }
            if (GameConstants.currentLevelNumber == 15)
            {
                GameConstants.TotalEnemy = 8;
                time = 180f;
            }

            CountText.text = "0" + " / " + GameConstants.TotalEnemy;

            print(" 11 - 15 - " + time + "--" + GameConstants.currentLevelNumber);
        }

        else if (GameConstants.currentLevelNumber >= 16 && GameConstants.currentLevelNumber <= 20)
        {
            time = 40f;
            if (GameConstants.currentLevelNumber == 16)
            {
                GameConstants.TotalEnemy = 1;
            }

            if (GameConstants.currentLevelNumber == 17)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 18)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 19)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 20)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            ColorFishes[0].SetActive(true);
            print(" 16 - 20  " + GameConstants.TotalEnemy);
        }
    }
    /// <summary>
    /// Boat levels 1 to 10 all enable BoatFishesLevel[5]. In levels 11 to 20, level n and level n+5
    /// share a fish group and values; for example, level 17 enables group 1 with 2 fish and 105
    /// seconds, the same as level 12.
    /// </summary>
    void ModeHandlingBoat()
    {
        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 10)
        {
            BoatFishesLevel[5].SetActive(true);
            if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
            {

                time = 40f;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelBoat");
                CountText.text = "0" + " / " + GameConstants.TotalEnemy;
                print(" 1 - 5 -- " + GameConstants.TotalEnemy);
            }
            else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
            {
                time = 70f;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelBoat");
                CountText.text = "0" + " / " + GameConstants.TotalEnemy;
                print(" 1 - 5 -- " + GameConstants.TotalEnemy);
            }
            else if (GameConstants.currentLevelNumber == 6)
            {
                // Levels 6 to 10 set no text inside their branch; the shared CountText line after
                // the chain writes it.
                time = 110f;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 7)
            {
                time = 110f;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 8)
            {
                time = 95f;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 9)
            {
                time = 95f;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 10)
            {
                time = 100f;
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            print(" 6 - 10 - " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 20)
        {
            // The group index is the level minus 11 for levels 11 to 15, and minus 16 for levels
            // 16 to 20.
            if (GameConstants.currentLevelNumber == 11 || GameConstants.currentLevelNumber == 16)
            {
                BoatFishesLevel[0].SetActive(true);
                GameConstants.TotalEnemy = 1;
                time = 100f;
            }
            else if (GameConstants.currentLevelNumber == 12 || GameConstants.currentLevelNumber == 17)
            {
                BoatFishesLevel[1].SetActive(true);
                GameConstants.TotalEnemy = 2;
                time = 105f;
            }
            else if (GameConstants.currentLevelNumber == 13 || GameConstants.currentLevelNumber == 18)
            {
                BoatFishesLevel[2].SetActive(true);
                GameConstants.TotalEnemy = 3;
                time = 140f;
            }
            else if (GameConstants.currentLevelNumber == 14 || GameConstants.currentLevelNumber == 19)
            {
                BoatFishesLevel[3].SetActive(true);
                GameConstants.TotalEnemy = 4;
                time = 170f;
            }
            else if (GameConstants.currentLevelNumber == 15 || GameConstants.currentLevelNumber == 20)
            {
                BoatFishesLevel[4].SetActive(true);
                GameConstants.TotalEnemy = 5;
                time = 220f;
            }

            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
            print(" 11 - 15 - " + time + "--" + GameConstants.currentLevelNumber);
        }
    }
    /// <summary>
    /// Snow levels 1 to 5 use the level number as the target, and later levels use fixed values;
    /// for example, level 9 gives 230 seconds and 5 fish. Levels 11 to 20 also enable
    /// ColorFishes[4]. The counter text is written once after each half's chain.
    /// </summary>
    void ModeHandlingSnow()
    {
        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 10)
        {
            if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
            {
                time = 40f;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelSnow");
            }
            else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
            {
                time = 180f;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelSnow");
            }
            else if (GameConstants.currentLevelNumber == 6)
            {
                time = 200f;
                GameConstants.TotalEnemy = 2;
            }
            else if (GameConstants.currentLevelNumber == 7)
            {
                time = 210f;
                GameConstants.TotalEnemy = 3;
            }
            else if (GameConstants.currentLevelNumber == 8)
            {
                time = 205f;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 9)
            {
                time = 230f;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 10)
            {
                time = 230f;
                GameConstants.TotalEnemy = 6;
            }
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 20)
        {
            if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 12)
            {
                print("Enter");
                time = 210f;
                GameConstants.TotalEnemy = 2;
            }
            else if (GameConstants.currentLevelNumber >= 13 && GameConstants.currentLevelNumber <= 14)
            {
                time = 230f;
                GameConstants.TotalEnemy = 3;
            }
            else if (GameConstants.currentLevelNumber == 15)
            {

                time = 230f;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 16)
            {
                time = 220f;
                GameConstants.TotalEnemy = 2;
            }
            else if (GameConstants.currentLevelNumber == 17)
            {
                time = 230f;
                GameConstants.TotalEnemy = 3;
            }
            else if (GameConstants.currentLevelNumber == 18)
            {
                time = 240f;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 19)
            {
                time = 250f;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 20)
            {
                time = 260f;
                GameConstants.TotalEnemy = 6;
            }
            ColorFishes[4].SetActive(true);

            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
        }
    }
    /// <summary>
    /// Forest follows the stream pattern with different times. ColorFishes[3] is enabled after the
    /// branches for every level, including levels outside 1 to 20.
    /// </summary>
    void ModeHandlingForest()
    {
        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
        {
            time = 40f;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelForest");
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
        }

        else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
        {
            time = 70f;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelForest");
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 6 && GameConstants.currentLevelNumber <= 10)
        {
            time = 35f;
            if (GameConstants.currentLevelNumber == 6)
            {
                GameConstants.TotalEnemy = 1;
            }
            if (GameConstants.currentLevelNumber == 7)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 8)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 9)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 10)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 15)
        {
            if (GameConstants.currentLevelNumber == 11)
            {
                GameConstants.TotalEnemy = 2;
                time = 100f;
            }

            if (GameConstants.currentLevelNumber == 12)
            {
                GameConstants.TotalEnemy = 4;
                time = 105f;
            }
            if (GameConstants.currentLevelNumber == 13)
            {
                GameConstants.TotalEnemy = 4;
                time = 140f;
            }
            if (GameConstants.currentLevelNumber == 14)
            {
                GameConstants.TotalEnemy = 5;
                time = 170f;
            }
            if (GameConstants.currentLevelNumber == 15)
            {
                GameConstants.TotalEnemy = 5;
                time = 220f;
            }

            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
        }

        else if (GameConstants.currentLevelNumber >= 16 && GameConstants.currentLevelNumber <= 20)
        {
            time = 55f;
            if (GameConstants.currentLevelNumber == 16)
            {
                GameConstants.TotalEnemy = 1;
            }

            if (GameConstants.currentLevelNumber == 17)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 18)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 19)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 20)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0" + " / " + GameConstants.TotalEnemy;
        }
        ColorFishes[3].SetActive(true);
    }
    #endregion
    /// <summary>
    /// Static, so callers need no instance; it only writes a log entry at error level.
    /// </summary>
    public static void GameWin()
    {
        Debug.LogError("GameManager Receive Message Win");
    }
    /// <summary>
    /// Freezes time, swaps the start panel for the full objective description and sets "Help" to 1,
    /// which LoadGameData clears again on the next load.
    /// </summary>
    public void HelpCall()
    {
        Time.timeScale = 0;
        StartPanal.SetActive(false);
        ObjectiveDescription.SetActive(true);
        PlayerPrefs.SetInt("Help", 1);
    }
    /// <summary>
    /// Stops the countdown, freezes time and picks the objective text by mode and level band. Boat
    /// uses 2 for levels 1 to 4, 3 for 5 to 10 and 4 for 11 to 20; snow uses 5 for levels 1 to 10
    /// and 6 for 11 to 20. A level outside these bands leaves the game frozen with no panel.
    /// StartingGame hides the panel and restarts the countdown.
    /// </summary>
    public void InfoButton()
    {
        Time.timeScale = 0;
        isUpdate = false;
        if (GameConstants.currentModeNumber == 1)
        {
            if (PlayerPrefs.GetInt("Level") >= 1 && PlayerPrefs.GetInt("Level") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[0];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 2)
        {
            if (PlayerPrefs.GetInt("LevelStream") >= 1 && PlayerPrefs.GetInt("LevelStream") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[1];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 3)
        {
            if (PlayerPrefs.GetInt("LevelBoat") >= 1 && PlayerPrefs.GetInt("LevelBoat") < 5)
            {
                print("Help");
                _gameObjectives.text = _objectives[2];
                ObjectiveDescription.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelBoat") >= 5 && PlayerPrefs.GetInt("LevelBoat") <= 10)
            {
                print("Help");
                _gameObjectives.text = _objectives[3];
                ObjectiveDescription.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelBoat") >= 11 && PlayerPrefs.GetInt("LevelBoat") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[4];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 4)
        {
            if (PlayerPrefs.GetInt("LevelSnow") >= 1 && PlayerPrefs.GetInt("LevelSnow") <= 10)
            {
                print("Help");
                _gameObjectives.text = _objectives[5];
                ObjectiveDescription.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelSnow") >= 11 && PlayerPrefs.GetInt("LevelSnow") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[6];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 5)
        {
            if (PlayerPrefs.GetInt("LevelForest") >= 1 && PlayerPrefs.GetInt("LevelForest") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[7];
                ObjectiveDescription.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Needs at least 8 entries; indices 0 to 7 are chosen by mode and level in LoadGameData and
    /// InfoButton.
    /// </summary>
    [SerializeField]
    private string[] _objectives;
    [SerializeField]
    private Text _gameObjectives;
    [SerializeField]
    public Material[] Skybox;
    /// <summary>
    /// Each run waits one frame, applies one tick, then starts a new copy of itself at the end, so
    /// the countdown runs as a chain of coroutines. The chain ends at the first tick that finds
    /// isUpdate false. Resume, StartingGame and RewardedVideo each start a new chain, so only one
    /// should be running at a time, or time would drop twice per frame.
    /// </summary>
    IEnumerator TimerCall()
    {
        yield return new WaitForSeconds(0);
        if (isUpdate)
        {
            // Time.deltaTime is scaled, so while Time.timeScale is 0 this subtracts nothing and
            // the countdown holds.
            time -= Time.deltaTime;
            // Example: time 135.7 gives min 2 and sec FloorToInt(135.7 - 120) = 15, shown as "02 :
            // 15 ".
            int min = Mathf.FloorToInt(time / 60);
            int sec = Mathf.FloorToInt(time - (min * 60));
            TimeText.text = string.Format("{0:00} : {1:00} ", min, sec);
            // isAds stays true after the first timeout tick, so the popup, its animation and the
            // "Rewarded" flag are set up only once per timeout.
            if (time <= 0 && isAds == false)
            {
                print("fail");
                Time.timeScale = 0;
                RewardedBtn.GetComponent<Animation>().Play();
                RewardedPopup.SetActive(true);
                // Setting "Rewarded" to 1 starts the loading bar below on this tick and every
                // later one.
                PlayerPrefs.SetInt("Rewarded", 1);
                isAds = true;
                GameConstants.IsControl = true;
            }
            if (PlayerPrefs.GetInt("Rewarded") == 1)
            {
                print("Calling,");
                // fillAmount is clamped to 1, so the equality check is met once the sum passes 1.
                // At 0.003 per tick that takes about 334 ticks.
                Loading.fillAmount += .003f;
                if (Loading.fillAmount == 1)
                {
                    print("Filling");
                    RewardedPopup.SetActive(false);
                    Loading.fillAmount = 0;
                    PlayerPrefs.SetInt("Rewarded", 0);
                    isUpdate = false;
                    GameConstants.IsControl = true;
                    // These flags go to the game-over scene, which loads by name on the next line.
                    GameConstants.Isfail = true;
                    Application.LoadLevel("GameOverScene");
                }
            }
            // Snow-only timed event. On the first tick with 100 to 150 seconds left, it shows
            // ColorFishes[2] and UrgentCallBg and freezes time until UrgentPopup. On the first
            // tick with at least 60 and under 90 seconds left, it hides the fish and takes 20
            // seconds off; for example, 89.9 becomes 69.9. Levels starting at 40 seconds never
            // reach either window.
            if (GameConstants.currentModeNumber == 4 && GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 20)
            {

                if (time >= 100 && time <= 150)
                {
                    // The tick counters only grow within a scene, so each of the two events fires
                    // at most once per scene load.
                    fishActiveTicks++;
                    print("Timer For Fishes Catching");
                    if (fishActiveTicks == 1)
                    {
                        print("Fish Active");
                        ColorFishes[2].SetActive(true);
                        UrgentCallBg.SetActive(true);
                        Time.timeScale = 0;
                    }
                }
                else if (time >= 60 && time < 90)
                {
                    fishHideTicks++;
                    print("Timer < 100");
                    if (fishHideTicks == 1)
                    {
                        print(count);
                        print("Fish Hide Times Up");
                        ColorFishes[2].SetActive(false);
                        time -= 20;
                    }
                }
            }

            // Queues the next tick; this line runs only while isUpdate is true, which keeps the
            // chain alive.
            StartCoroutine(TimerCall());
        }
    }
    /// <summary>
    /// Counters for the snow event in TimerCall; they return to 0 only when the scene reloads.
    /// </summary>
    int fishActiveTicks = 0;
    int fishHideTicks = 0;

    /// <summary>
    /// Closes the urgent panel and unfreezes time; isUpdate is untouched, so the running timer
    /// chain continues.
    /// </summary>
    public void UrgentPopup()
    {
        UrgentCallBg.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Starts the countdown held back on levels that show an objective panel, and closes both
    /// objective panels. Time.timeScale is restored first so ticks actually subtract time.
    /// </summary>
    public void StartingGame()
    {
        Time.timeScale = 1;
        isUpdate = true;
        StartCoroutine(TimerCall());
        StartPanal.SetActive(false);
        ObjectiveDescription.SetActive(false);
    }
    /// <summary>
    /// Opens the store page, hides the dialog and stores "Rate" as 1.
    /// </summary>
    public void YesrateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.fishing.game");
        RateUs.SetActive(false);
        PlayerPrefs.SetInt("Rate", 1);
        Analytics.CustomEvent("User Press Yess Btn to Rate in Game Play", new Dictionary<string, object> { });

    }
    /// <summary>
    /// Only hides the dialog; "Rate" is not written, so no choice is recorded.
    /// </summary>
    public void NorateUs()
    {
        RateUs.SetActive(false);

    }
    public void PlayButton()
    {
    }
    public void SkipButton()
    {
    }
    /// <summary>
    /// Raises progress for the current mode by one when its unlock key is below the level just
    /// played. For example, with unlocklevelsBoat at 3 and LevelBoat at 4, the key becomes 4; if it
    /// is already 4 or more it stays. It then flags "Next" as the string "true" and loads build
    /// index 0.
    /// </summary>
    public void OnNext()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevels") < PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("unlocklevels", PlayerPrefs.GetInt("unlocklevels") + 1);
                // PlayerPrefs.Save runs only when a value actually rose.
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsStream") < PlayerPrefs.GetInt("LevelStream"))
            {
                PlayerPrefs.SetInt("unlocklevelsStream", PlayerPrefs.GetInt("unlocklevelsStream") + 1);
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 3)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsBoat") < PlayerPrefs.GetInt("LevelBoat"))
            {
                PlayerPrefs.SetInt("unlocklevelsBoat", PlayerPrefs.GetInt("unlocklevelsBoat") + 1);
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 4)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsSnow") < PlayerPrefs.GetInt("LevelSnow"))
            {
                PlayerPrefs.SetInt("unlocklevelsSnow", PlayerPrefs.GetInt("unlocklevelsSnow") + 1);
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 5)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsForest") < PlayerPrefs.GetInt("LevelForest"))
            {
                PlayerPrefs.SetInt("unlocklevelsForest", PlayerPrefs.GetInt("unlocklevelsForest") + 1);
                PlayerPrefs.Save();
            }
        }
        // Clearing these shared flags stops the controls lock and the catch count from carrying
        // into the next scene.
        GameConstants.IsControl = false;
        GameConstants.EnemyCount = 0;
        PlayerPrefs.SetString("Next", "true");
        Application.LoadLevel(0);

    }
    /// <summary>
    /// Sets adid to 4 before asking AdsManager for an interstitial, then loads build index 0. The
    /// load takes effect after the current frame, so the analytics line after it still runs.
    /// </summary>
    public void HomeButton()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Count", 0);
        GameConstants.IsHome = true;
        PlayerPrefs.SetInt("down", 0);
        GameConstants.IsControl = false;
        GameConstants.adid = 4;
        AdsManager.Instance.ShowAdmobinterstitial();
        Application.LoadLevel(0);
        Analytics.CustomEvent("Back to Menu From Game Play");
    }
    /// <summary>
    /// Like HomeButton, but it also raises the mode 1 unlock key ("unlocklevels") when it is below
    /// "Level", whatever mode is being played. The else branch writes the same value back.
    /// </summary>
    public void OnMenu()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Count", 0);
        GameConstants.IsHome = true;

        if (PlayerPrefs.GetInt("unlocklevels") < PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("unlocklevels", PlayerPrefs.GetInt("unlocklevels") + 1);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("unlocklevels", PlayerPrefs.GetInt("unlocklevels"));
        }
        PlayerPrefs.SetInt("down", 0);
        GameConstants.adid = 4;
        AdsManager.Instance.ShowAdmobinterstitial();
        Application.LoadLevel(0);
        GameConstants.IsControl = false;
        GameConstants.EnemyCount = 0;
        Analytics.CustomEvent("Back to Menu From Game Play");
    }
    /// <summary>
    /// Setting isUpdate false ends the timer chain at its next tick. Controls are locked and time
    /// frozen, and adid is set to 0 before the interstitial request.
    /// </summary>
    public void Pause()
    {

        isUpdate = false;
        GameConstants.IsControl = true;
        Time.timeScale = 0;
        PauseDialog.SetActive(true);
        GameConstants.adid = 0;
        AdsManager.Instance.ShowAdmobinterstitial();
        Analytics.CustomEvent("Pause Btn Pressed");

    }
    /// <summary>
    /// Starts a new timer chain, because Pause ended the old one, then restores ticking, time and
    /// controls.
    /// </summary>
    public void Resume()
    {
        StartCoroutine(TimerCall());
        isUpdate = true;
        Time.timeScale = 1;
        GameConstants.IsControl = false;
        PauseDialog.SetActive(false);
        Analytics.CustomEvent("Resume Btn Pressed");

    }
    /// <summary>
    /// Values 1 to 5 each open a fixed external page; any other value does nothing.
    /// </summary>
    public void OpenLink(int value)
    {
        if (value == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.raft.game");
        }
        if (value == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        if (value == 3)
        {
            Application.OpenURL("https://www.facebook.com/ExampleStudio");
        }
        if (value == 4)
        {
            Application.OpenURL("https://plus.google.com/u/1/000000000000000000000");
        }
        if (value == 5)
        {
            Application.OpenURL("https://twitter.com/ExampleStudio");
        }
    }
    /// <summary>
    /// Runs only when the device reports LAN or carrier reachability; with no connection the
    /// handler does nothing at all.
    /// </summary>
    public void RewardedVideo()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            print("Rewarded call");
            if (Advertisement.IsReady())
            {

                // The extra time comes from RewardedCall one frame after this show call, not from
                // an ad-completion callback, and the loading bar is reset so it starts from empty
                // next time.
                AdsManager.Instance.ShowRewardedAd();
                print("Rewarded Video Call");
                Loading.fillAmount = 0;
                GameConstants.IsControl = false;
                StartCoroutine(RewardedCall());
            }
            else
            {
                VideoAdMessage.SetActive(true);
                // StopAllCoroutines ends the current timer chain along with any other coroutine on
                // this object, and the next line starts a single new chain. "Rewarded" is still 1
                // and isAds still true, so the loading bar keeps filling toward the game-over
                // scene.
                StopAllCoroutines();
                StartCoroutine(TimerCall());
                StartCoroutine(failTxt());
                StopCoroutine(failTxt());
                Analytics.CustomEvent("Rewarded Not Available");
            }
            Gameplay.SetActive(true);
        }
    }
    /// <summary>
    /// Hides the "video not available" message after one second of scaled time.
    /// </summary>
    IEnumerator failTxt()
    {
        yield return new WaitForSeconds(1);

        VideoAdMessage.SetActive(false);
    }
    /// <summary>
    /// Runs one frame after the ad is shown. It closes the timeout and fail panels, stops the
    /// loading bar by clearing "Rewarded", and adds 40 seconds; for example, -0.02 becomes 39.98.
    /// Clearing isAds lets a later timeout open the popup again.
    /// </summary>
    IEnumerator RewardedCall()
    {
        yield return new WaitForSeconds(0);

        RewardedPopup.SetActive(false);
        fail.SetActive(false);
        PlayerPrefs.SetInt("Rewarded", 0);
        time += 40;
        Time.timeScale = 1;
        // The timer chain started before this point keeps running, so restoring isUpdate and
        // timeScale resumes the countdown.
        isUpdate = true;
        isAds = false;
        Analytics.CustomEvent("Rewarded Video Btn Pressed");
    }
    /// <summary>
    /// Clears the shared catch count and controls lock, then reloads the current scene index;
    /// LoadGameData in the reloaded scene restores Time.timeScale to 1.
    /// </summary>
    public void Restart()
    {
        GameConstants.EnemyCount = 0;
        GameConstants.IsControl = false;
        levelComplete.SetActive(false);
        fail.SetActive(false);
        PlayerPrefs.SetInt("Count", 0);
        PlayerPrefs.SetInt("Call", 0);
        Application.LoadLevel(Application.loadedLevel);
        Analytics.CustomEvent("User Restart level");
    }
    IEnumerator CallText()
    {
        yield return new WaitForSeconds(3f);
    }

}
