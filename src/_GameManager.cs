/*
 * Holds the game's global state as static fields that other scripts read and write: references to
 * managers and GUI windows, per-run counters, power-up timers, upgrade levels and saved progress
 * (the music manager assigns itself here in its own Awake). Awake picks a GUI scale from the
 * shorter screen side, keeps this object alive across scene loads and chooses the language, and
 * Start loads saved progress once. STARTING resets per-run state before each run. Update counts
 * down power-up timers and drains fuel while control is enabled, and forcePause freezes or resumes
 * time, the player car and traffic. LoadGame and SaveGame map fields to PlayerPrefs keys, and
 * SaveGame runs on quit.
 */
using System;

[Serializable]
public class _GameManager : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static string VERSION = "1.0.4";
    [NonSerialized]
    public static bool debug = true;
    [NonSerialized]
    public static bool showDummys;
    [NonSerialized]
    public static UnityEngine.GameObject estatistic;
    [NonSerialized]
    public static _EffectManager effectManager;
    [NonSerialized]
    public static _fadeManager fadeManager;
    [NonSerialized]
    public static CarCamera carCamera;
    [NonSerialized]
    public static _CurveManager curveManager;
    [NonSerialized]
    public static _MusicManager musicManager;
    [NonSerialized]
    public static ChartBoostManager chartboostManager;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_Window_HOME;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_Window_CONFIG;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_Window_SHOP;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_Window_CARSHOP;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_Window_Achievements;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_Window_Paused;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_Window_GameOver;
    [NonSerialized]
    public static UnityEngine.GameObject GUI_MainPanel;
    [NonSerialized]
    public static string TIER_1 = "N/A";
    [NonSerialized]
    public static string TIER_2 = "N/A";
    [NonSerialized]
    public static string TIER_3 = "N/A";
    [NonSerialized]
    public static string TIER_5 = "N/A";
    [NonSerialized]
    public static string TIER_20 = "N/A";
    [NonSerialized]
    public static _GUI_TimerPanels GUI_TimerPanels;
    [NonSerialized]
    public static _GUI_MsgBox MsgBox;
    [NonSerialized]
    public static _GUI_ExtraPoints ExtraPoints;
    [NonSerialized]
    public static _GUI_TopMoney TopMoney;
    [NonSerialized]
    public static _GUI_AdBox AdBox;
    [NonSerialized]
    public static GameCenterPlugin GAMECENTER;
    [NonSerialized]
    public static bool ENABLE_CONTROL;
    [NonSerialized]
    public static string gameSavePath;
    [NonSerialized]
    public static bool gameLoaded;
    [NonSerialized]
    public static UnityEngine.GameObject currentLevel;
    [NonSerialized]
    public static int currentLevelMoney;
    [NonSerialized]
    public static int currentLevelDistance;
    [NonSerialized]
    public static int currentLevelExtraPoints;
    [NonSerialized]
    public static float nextLevel_PositionZ = 248;
    [NonSerialized]
    public static int currentPlayerZone = 3;
    [NonSerialized]
    public static int currentLevelRepeat = 3;
    [NonSerialized]
    public static string currentLevelName = "A_248";
    [NonSerialized]
    public static int currentLevelSize = 248;
    [NonSerialized]
    public static float MAGNET_TIME;
    [NonSerialized]
    public static float BRAKING_TIME;
    [NonSerialized]
    public static float X2_TIME;
    [NonSerialized]
    public static float NITRO_TIME;
    /// <summary>
    /// Fuel level, refilled to GASOLINE_MAX by STARTING and drained in Update.
    /// </summary>
    [NonSerialized]
    public static float GASOLINE;
    [NonSerialized]
    public static float NITRO_POWER = 0.9f;
    [NonSerialized]
    public static int MULTIPLIER = 1;
    [NonSerialized]
    public static float CAR_MAX_SPEED = 1.4f;
    [NonSerialized]
    public static float GAME_VELOCITY = 1.1f;
    [NonSerialized]
    public static int POWERUPS_USING;
    [NonSerialized]
    public static int POWERUPS_AVAILABLE;
    [NonSerialized]
    public static int VEHICLES_AVAILABLE;
    [NonSerialized]
    public static int POLICE_AVAILABLE;
    [NonSerialized]
    public static int MONEYS_AVAILABLE;
    [NonSerialized]
    public static float GUI_SCALE = 1f;
    [NonSerialized]
    public static bool GEN_VEHICLES = true;
    [NonSerialized]
    public static int CAR_MULTIPLIER = 1;
    [NonSerialized]
    public static float CAR_CURRENT_SPEED;
    [NonSerialized]
    public static bool CAR_CRASHED;
    [NonSerialized]
    public static UnityEngine.Transform PLAYER;
    [NonSerialized]
    public static int language = 1;
    [NonSerialized]
    public static int gameHighDistance;
    [NonSerialized]
    public static int gameHighMoney;
    [NonSerialized]
    public static int gameHighScore;
    [NonSerialized]
    public static int gameMONEY = 5000;
    /// <summary>
    /// These maximums are floats but are stored as ints, so SaveGame truncates any fraction, e.g.
    /// 12.5 is saved and reloaded as 12.
    /// </summary>
    [NonSerialized]
    public static float X2_TIME_MAX = 10;
    [NonSerialized]
    public static float NITRO_TIME_MAX = 10;
    [NonSerialized]
    public static float MAGNET_TIME_MAX = 10;
    [NonSerialized]
    public static float GASOLINE_MAX = 15;
    [NonSerialized]
    public static int SCORE_MULTIPLIER = 1;
    [NonSerialized]
    public static int NITRO_TIMES;
    [NonSerialized]
    public static int REPAIR_TIMES;
    [NonSerialized]
    public static int X5_MULTIPLIER = 1;
    [NonSerialized]
    public static int CASH_DOUBLER = 1;
    [NonSerialized]
    public static int MOSTWANTED = 5;
    [NonSerialized]
    public static string CAR_NAME = "EVIL_XLi";
    [NonSerialized]
    public static string CAR_COLOR = "green";
    [NonSerialized]
    public static string CAR1_NAME = "EVIL_XLi";
    [NonSerialized]
    public static string CAR1_COLOR = "green";
    /// <summary>
    /// Not read or written by LoadGame or SaveGame, so the first car always starts available with
    /// its default of 1.
    /// </summary>
    [NonSerialized]
    public static int CAR1_AVAILABLE = 1;
    [NonSerialized]
    public static string CAR2_NAME = "MUSCLE_XT";
    [NonSerialized]
    public static string CAR2_COLOR = "redWhite";
    [NonSerialized]
    public static int CAR2_AVAILABLE;
    [NonSerialized]
    public static string CAR3_NAME = "X-FORCE_CS";
    [NonSerialized]
    public static string CAR3_COLOR = "white";
    [NonSerialized]
    public static int CAR3_AVAILABLE;
    [NonSerialized]
    public static bool ADS_AVAILABLE = true;
    [NonSerialized]
    public static bool TUTORIAL = true;
    [NonSerialized]
    public static bool GIFT_PriviNorSite;
    [NonSerialized]
    public static bool GIFT_FacebookLike;
    [NonSerialized]
    public static bool GIFT_TwitterFollow;
    [NonSerialized]
    public static bool GIFT_YoutubeSubscribe;
    [NonSerialized]
    public static int GAMEPLAY_COUNT;
    [NonSerialized]
    public static int IAP_COUNT;
    [NonSerialized]
    public static float MUSIC_VOLUME = 0.7f;
    
    /// <summary>
    /// The scale steps are tested in ascending order with separate ifs, so the last threshold that
    /// holds wins: a shorter side of 600 passes 580 but not 640 and gets 0.9, 240 gets 0.36, 241
    /// gets 0.4, and anything from 1280 up gets 1.5.
    /// </summary>
    public virtual void Awake()
    {
        int size;
        if (UnityEngine.Screen.width < UnityEngine.Screen.height)
            size = UnityEngine.Screen.width;
        else
            size = UnityEngine.Screen.height;
        if (size <= 240)
            GUI_SCALE = 0.36f;
        if (size > 240)
            GUI_SCALE = 0.4f;
        if (size >= 320)
            GUI_SCALE = 0.5f;
        if (size >= 400)
            GUI_SCALE = 0.6f;
        if (size >= 480)
            GUI_SCALE = 0.7f;
        if (size >= 510)
            GUI_SCALE = 0.8f;
        if (size >= 580)
            GUI_SCALE = 0.9f;
        if (size >= 640)
            GUI_SCALE = 1f;
        if (size >= 800)
            GUI_SCALE = 1.2f;
        if (size >= 1280)
            GUI_SCALE = 1.5f;
        // Keeping this object across scene loads lets it outlive later scene changes such as the
        // one _StartManager makes to "_home", so Update and OnApplicationQuit keep running.
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
        // The system language gives only the default; a saved "language" preference overrides it
        // on the next line and again in LoadGame.
        if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese)
            language = 0;
        else
            language = 1;
        if (UnityEngine.PlayerPrefs.HasKey("language"))
            language = UnityEngine.PlayerPrefs.GetInt("language");
    }
    
    public virtual void Start()
    {
        // gameLoaded keeps progress from being read again if Start runs a second time, which would
        // overwrite values changed since the first load.
        if (!gameLoaded)
            LoadGame();
        if (estatistic != null)
            estatistic.SetActiveRecursively(debug);
    }
    
    /// <summary>
    /// Call before each run. It clears run counters and timers, refills fuel to the current
    /// GASOLINE_MAX, restarts the level chain and resets curves, achievement counters and music
    /// when those managers are set. Runs played while TUTORIAL is true are not counted in
    /// GAMEPLAY_COUNT.
    /// </summary>
    public static void STARTING()
    {
        if (!TUTORIAL)
            GAMEPLAY_COUNT++;
        currentLevelDistance = 0;
        currentPlayerZone = 3;
        currentLevelMoney = 0;
        currentLevelExtraPoints = 0;
        POWERUPS_USING = 0;
        // A run starts at this fixed speed, not at zero.
        CAR_CURRENT_SPEED = 0.45f;
        CAR_CRASHED = false;
        GASOLINE = GASOLINE_MAX;
        NITRO_TIME = 0f;
        X2_TIME = 0f;
        MAGNET_TIME = 0f;
        BRAKING_TIME = 0f;
        nextLevel_PositionZ = 248;
        currentLevelRepeat = UnityEngine.Random.Range(3, 6);
        currentLevelName = "A_248";
        currentLevelSize = 248;
        if (curveManager != null)
            curveManager.Reset();
        if (GAMECENTER != null)
            GAMECENTER.resetCounters();
        if (musicManager != null)
            musicManager.Play();
        if (estatistic != null)
            estatistic.SetActiveRecursively(debug);
    }
    
    /// <summary>
    /// Pauses on any application pause event, but only in the "_game" scene; forcePause can still
    /// ignore it under its own conditions.
    /// </summary>
    public virtual void OnApplicationPause()
    {
        if (UnityEngine.Application.loadedLevelName == "_game")
            forcePause(0);
    }
    
    public virtual void Update()
    {
        // Unity's deltaTime is zero while timeScale is 0, so a forcePause(0) also freezes these
        // timers and fuel.
        if (ENABLE_CONTROL) {
            if (X2_TIME > 0)
                X2_TIME -= UnityEngine.Time.deltaTime;
            if (NITRO_TIME > 0)
                NITRO_TIME -= UnityEngine.Time.deltaTime;
            if (MAGNET_TIME > 0)
                MAGNET_TIME -= UnityEngine.Time.deltaTime;
            // Fuel drains 0.15 per second, or 0.2 while nitro is active; with the default
            // GASOLINE_MAX of 15 a full tank lasts 100 seconds without nitro and 75 seconds with
            // it.
            if (GASOLINE > 0) {
                if (NITRO_TIME > 0)
                    GASOLINE -= 0.2f * UnityEngine.Time.deltaTime;
                else
                    GASOLINE -= 0.15f * UnityEngine.Time.deltaTime;
            }
        }
    }
    
    /// <summary>
    /// Picks one of two strings by the current language setting; language 0 is set in Awake when
    /// the system language is Portuguese and no preference is saved.
    /// </summary>
    public static string translate(string language0, string language1)
    {
        return language != 0 ? language1 : language0;
    }
    
    /// <summary>
    /// Cash is scaled by both purchased multipliers and doubled again while X2_TIME is positive;
    /// e.g. 10 cash with X5_MULTIPLIER 5 and CASH_DOUBLER 2 adds 100, or 200 during X2.
    /// </summary>
    public static void addCash(int _cash)
    {
        if (X2_TIME > 0)
            currentLevelMoney += _cash * X5_MULTIPLIER * CASH_DOUBLER * 2;
        else
            currentLevelMoney += _cash * X5_MULTIPLIER * CASH_DOUBLER;
    }
    
    /// <summary>
    /// Toggles using timeScale as the pause flag: exactly 1 pauses and any other value resumes.
    /// </summary>
    public static void Pause()
    {
        if (UnityEngine.Time.timeScale == 1)
            forcePause(0);
        else
            forcePause(1);
    }
    
    /// <summary>
    /// A valor of 0 pauses and any other value resumes. Nothing happens unless control is enabled
    /// and the fade screen is off. fadeManager and PLAYER must be assigned, and PLAYER needs a
    /// CarController and an audio source.
    /// </summary>
    public static void forcePause(int valor)
    {
        if (ENABLE_CONTROL && !fadeManager.FadeScreen.enabled)
            if (valor == 0) {
                if (GUI_Window_Paused != null)
                    GUI_Window_Paused.SetActiveRecursively(true);
                // Stopping time alone would not halt scripts that do not scale by deltaTime, so
                // the player controller and each tagged vehicle's movement script are also
                // disabled.
                UnityEngine.Time.timeScale = 0;
                PLAYER.GetComponent<CarController>().enabled = false;
                PLAYER.audio.Stop();
                // Police cars are only muted here; their audio volume is not changed by the resume
                // branch.
                foreach (var policeCar in UnityEngine.GameObject.FindGameObjectsWithTag("POLICE")) {
                    if (policeCar.audio != null)
                        policeCar.audio.volume = 0;
                }
                foreach (var vehicle in UnityEngine.GameObject.FindGameObjectsWithTag("Vehicle")) {
                    if (vehicle.GetComponent<vehicle_movement>() != null)
                        vehicle.GetComponent<vehicle_movement>().enabled = false;
                }
            }
            else {
                UnityEngine.Time.timeScale = 1;
                PLAYER.GetComponent<CarController>().enabled = true;
                PLAYER.audio.Play();
                foreach (var vehicle in UnityEngine.GameObject.FindGameObjectsWithTag("Vehicle")) {
                    if (vehicle.GetComponent<vehicle_movement>() != null)
                        vehicle.GetComponent<vehicle_movement>().enabled = true;
                }
                if (GUI_Window_Paused != null)
                    GUI_Window_Paused.SetActiveRecursively(false);
            }
    }
    
    /// <summary>
    /// Each field is overwritten only when its key exists, so on a first launch the declared
    /// defaults stay. GAMECENTER must be assigned before this runs, because loadAchievements is
    /// called on it directly. Setting gameLoaded last marks the load as done for Start.
    /// </summary>
    public static void LoadGame()
    {
        if (UnityEngine.PlayerPrefs.HasKey("GAMEPLAY_COUNT"))
            GAMEPLAY_COUNT = UnityEngine.PlayerPrefs.GetInt("GAMEPLAY_COUNT");
        if (UnityEngine.PlayerPrefs.HasKey("language"))
            language = UnityEngine.PlayerPrefs.GetInt("language");
        // Booleans are stored as ints, and only a stored 1 reads as true.
        if (UnityEngine.PlayerPrefs.HasKey("TUTORIAL"))
            TUTORIAL = UnityEngine.PlayerPrefs.GetInt("TUTORIAL") == 1;
        if (UnityEngine.PlayerPrefs.HasKey("SCORE_MULTIPLIER"))
            SCORE_MULTIPLIER = UnityEngine.PlayerPrefs.GetInt("SCORE_MULTIPLIER");
        if (UnityEngine.PlayerPrefs.HasKey("MOSTWANTED"))
            MOSTWANTED = UnityEngine.PlayerPrefs.GetInt("MOSTWANTED");
        if (UnityEngine.PlayerPrefs.HasKey("gameHighDistance"))
            gameHighDistance = UnityEngine.PlayerPrefs.GetInt("gameHighDistance");
        if (UnityEngine.PlayerPrefs.HasKey("gameHighMoney"))
            gameHighMoney = UnityEngine.PlayerPrefs.GetInt("gameHighMoney");
        if (UnityEngine.PlayerPrefs.HasKey("gameHighScore"))
            gameHighScore = UnityEngine.PlayerPrefs.GetInt("gameHighScore");
        if (UnityEngine.PlayerPrefs.HasKey("gameMONEY"))
            gameMONEY = UnityEngine.PlayerPrefs.GetInt("gameMONEY");
        if (UnityEngine.PlayerPrefs.HasKey("X2_TIME_MAX"))
            X2_TIME_MAX = UnityEngine.PlayerPrefs.GetInt("X2_TIME_MAX");
        if (UnityEngine.PlayerPrefs.HasKey("NITRO_TIME_MAX"))
            NITRO_TIME_MAX = UnityEngine.PlayerPrefs.GetInt("NITRO_TIME_MAX");
        if (UnityEngine.PlayerPrefs.HasKey("MAGNET_TIME_MAX"))
            MAGNET_TIME_MAX = UnityEngine.PlayerPrefs.GetInt("MAGNET_TIME_MAX");
        if (UnityEngine.PlayerPrefs.HasKey("GASOLINE_MAX"))
            GASOLINE_MAX = UnityEngine.PlayerPrefs.GetInt("GASOLINE_MAX");
        if (UnityEngine.PlayerPrefs.HasKey("NITRO_TIMES"))
            NITRO_TIMES = UnityEngine.PlayerPrefs.GetInt("NITRO_TIMES");
        if (UnityEngine.PlayerPrefs.HasKey("REPAIR_TIMES"))
            REPAIR_TIMES = UnityEngine.PlayerPrefs.GetInt("REPAIR_TIMES");
        if (UnityEngine.PlayerPrefs.HasKey("X5_MULTIPLIER"))
            X5_MULTIPLIER = UnityEngine.PlayerPrefs.GetInt("X5_MULTIPLIER");
        if (UnityEngine.PlayerPrefs.HasKey("CASH_DOUBLER"))
            CASH_DOUBLER = UnityEngine.PlayerPrefs.GetInt("CASH_DOUBLER");
        if (UnityEngine.PlayerPrefs.HasKey("CAR_NAME"))
            CAR_NAME = UnityEngine.PlayerPrefs.GetString("CAR_NAME");
        if (UnityEngine.PlayerPrefs.HasKey("CAR_COLOR"))
            CAR_COLOR = UnityEngine.PlayerPrefs.GetString("CAR_COLOR");
        if (UnityEngine.PlayerPrefs.HasKey("CAR1_COLOR"))
            CAR1_COLOR = UnityEngine.PlayerPrefs.GetString("CAR1_COLOR");
        if (UnityEngine.PlayerPrefs.HasKey("CAR2_COLOR"))
            CAR2_COLOR = UnityEngine.PlayerPrefs.GetString("CAR2_COLOR");
        if (UnityEngine.PlayerPrefs.HasKey("CAR3_COLOR"))
            CAR3_COLOR = UnityEngine.PlayerPrefs.GetString("CAR3_COLOR");
        if (UnityEngine.PlayerPrefs.HasKey("CAR2_AVAILABLE"))
            CAR2_AVAILABLE = UnityEngine.PlayerPrefs.GetInt("CAR2_AVAILABLE");
        if (UnityEngine.PlayerPrefs.HasKey("CAR3_AVAILABLE"))
            CAR3_AVAILABLE = UnityEngine.PlayerPrefs.GetInt("CAR3_AVAILABLE");
        if (UnityEngine.PlayerPrefs.HasKey("GIFT_PriviNorSite"))
            GIFT_PriviNorSite = UnityEngine.PlayerPrefs.GetInt("GIFT_PriviNorSite") == 1;
        if (UnityEngine.PlayerPrefs.HasKey("GIFT_FacebookLike"))
            GIFT_FacebookLike = UnityEngine.PlayerPrefs.GetInt("GIFT_FacebookLike") == 1;
        if (UnityEngine.PlayerPrefs.HasKey("GIFT_TwitterFollow"))
            GIFT_TwitterFollow = UnityEngine.PlayerPrefs.GetInt("GIFT_TwitterFollow") == 1;
        if (UnityEngine.PlayerPrefs.HasKey("GIFT_YoutubeSubscribe"))
            GIFT_YoutubeSubscribe = UnityEngine.PlayerPrefs.GetInt("GIFT_YoutubeSubscribe") == 1;
        GAMECENTER.loadAchievements();
        gameLoaded = true;
    }
    
    /// <summary>
    /// Writes the same keys LoadGame reads, booleans as 1 or 0 and float maximums truncated to int.
    /// The Save call at the end writes the preferences to disk.
    /// </summary>
    public static void SaveGame()
    {
        UnityEngine.PlayerPrefs.SetInt("GAMEPLAY_COUNT", GAMEPLAY_COUNT);
        UnityEngine.PlayerPrefs.SetInt("language", language);
        UnityEngine.PlayerPrefs.SetInt("SCORE_MULTIPLIER", SCORE_MULTIPLIER);
        UnityEngine.PlayerPrefs.SetInt("MOSTWANTED", MOSTWANTED);
        UnityEngine.PlayerPrefs.SetInt("TUTORIAL", TUTORIAL ? 1 : 0);
        UnityEngine.PlayerPrefs.SetInt("gameHighDistance", gameHighDistance);
        UnityEngine.PlayerPrefs.SetInt("gameHighMoney", gameHighMoney);
        UnityEngine.PlayerPrefs.SetInt("gameHighScore", gameHighScore);
        UnityEngine.PlayerPrefs.SetInt("gameMONEY", gameMONEY);
        UnityEngine.PlayerPrefs.SetInt("X2_TIME_MAX", (int)X2_TIME_MAX);
        UnityEngine.PlayerPrefs.SetInt("NITRO_TIME_MAX", (int)NITRO_TIME_MAX);
        UnityEngine.PlayerPrefs.SetInt("MAGNET_TIME_MAX", (int)MAGNET_TIME_MAX);
        UnityEngine.PlayerPrefs.SetInt("GASOLINE_MAX", (int)GASOLINE_MAX);
        UnityEngine.PlayerPrefs.SetInt("NITRO_TIMES", NITRO_TIMES);
        UnityEngine.PlayerPrefs.SetInt("REPAIR_TIMES", REPAIR_TIMES);
        UnityEngine.PlayerPrefs.SetInt("X5_MULTIPLIER", X5_MULTIPLIER);
        UnityEngine.PlayerPrefs.SetInt("CASH_DOUBLER", CASH_DOUBLER);
        UnityEngine.PlayerPrefs.SetString("CAR_NAME", CAR_NAME);
        UnityEngine.PlayerPrefs.SetString("CAR_COLOR", CAR_COLOR);
        UnityEngine.PlayerPrefs.SetString("CAR1_COLOR", CAR1_COLOR);
        UnityEngine.PlayerPrefs.SetString("CAR2_COLOR", CAR2_COLOR);
        UnityEngine.PlayerPrefs.SetString("CAR3_COLOR", CAR3_COLOR);
        UnityEngine.PlayerPrefs.SetInt("CAR2_AVAILABLE", CAR2_AVAILABLE);
        UnityEngine.PlayerPrefs.SetInt("CAR3_AVAILABLE", CAR3_AVAILABLE);
        UnityEngine.PlayerPrefs.SetInt("GIFT_PriviNorSite", GIFT_PriviNorSite ? 1 : 0);
        UnityEngine.PlayerPrefs.SetInt("GIFT_FacebookLike", GIFT_FacebookLike ? 1 : 0);
        UnityEngine.PlayerPrefs.SetInt("GIFT_TwitterFollow", GIFT_TwitterFollow ? 1 : 0);
        UnityEngine.PlayerPrefs.SetInt("GIFT_YoutubeSubscribe", GIFT_YoutubeSubscribe ? 1 : 0);
        UnityEngine.PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Quitting is the only place in this class where progress is saved.
    /// </summary>
    public virtual void OnApplicationQuit()
    {
        SaveGame();
    }
}
