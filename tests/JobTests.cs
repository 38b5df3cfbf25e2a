/*
 * Plays each job of the game end to end from its starting scene with keys, clicks and timed runs,
 * then checks the screen text, the loaded scene, _GameManager's statics and the saved PlayerPrefs.
 * xUnit makes a new instance for each test and disposes it afterwards, so Dispose checks after
 * every test that the engine logged no script error. Tests that need saved values before the first
 * load call Game.Boot and Game.Load separately, so the prefs file is written before _start reads
 * it.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played from the scene it starts from; no script may
/// throw along the way.</summary>
public class JobTests : System.IDisposable
{
    public void Dispose() => Assert.Empty(Engine.errors);

    [Fact]
    public void Job01_start_up_fades_in_then_home_with_saved_progress_system_language_and_scaled_gui()
    {
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // Setting the UI culture before boot makes the game pick its Portuguese texts; the
            // finally block restores the culture for the tests that follow.
            CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
            Game.Boot();
            // The value is saved and reloaded before _start loads, so the 777 can only come from
            // the file.
            PlayerPrefs.SetInt("gameMONEY", 777);
            PlayerPrefs.Save();
            PlayerPrefs.Reload();
            // On an 800x480 screen the GUI is scaled, and the exit button then reads 84x42.
            Engine.width = 800;
            Engine.height = 480;
            Game.Load();
            Assert.Contains("[fade ", Game.Screen);
            // The game is still on _start at 2.3 s and on _home by 2.7 s.
            Engine.Run(2.3f);
            Assert.Equal("_start", Application.loadedLevelName);
            Engine.Run(0.4f);
            Assert.Equal("_home", Application.loadedLevelName);
            Assert.Contains("Busted v1.0.4\nCriado por Jane Doe", Game.Screen);
            Assert.Contains("[exit 84x42]", Game.Screen);
            Assert.Equal(777, _GameManager.gameMONEY);
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void Job02_home_shows_the_credits_and_the_ad_box_scrolls_and_opens_settings_shop_and_car_shop()
    {
        // The test server answers the ad box text file with a promo link and every other URL with
        // image data. It is closed once the home has fetched them.
        using (new TestServer(url => url.EndsWith("adbox.txt") ? "http://www.gamestudio.example/promo" : "JPEG"))
        {
            Game.Start("_home");
            Engine.Run(0.5f);
        }
        Assert.Contains("Busted v1.0.4\nCreated by Jane Doe\nSample Studio", Game.Screen);
        Assert.Contains("[close 60x60]\n[http://www.gamestudio.example/busted/adbox.jpg 600x400]", Game.Screen);
        // o follows the promo link and closes the ad box.
        Game.Press("o");
        Assert.Contains("opened http://www.gamestudio.example/promo", Game.Screen);
        Assert.DoesNotContain("adbox.jpg", Game.Screen);
        // The camera keeps moving forward on the home screen, so its z grows over half a second.
        float z = Camera.main.transform.position.z;
        Engine.Run(0.5f);
        Assert.True(Camera.main.transform.position.z > z);
        // c opens settings in place of the credits and q closes them; s opens the shop, and p goes
        // to the car shop.
        Game.Press("c");
        Assert.Contains("RESET", Game.Screen);
        Assert.DoesNotContain("Created by", Game.Screen);
        Game.Press("q");
        Assert.Contains("Created by", Game.Screen);
        Game.Press("s");
        Assert.Contains("UPGRADES", Game.Screen);
        Game.Press("q");
        Game.Press("p", 2);
        Assert.Equal("_carshop", Application.loadedLevelName);
    }

    [Fact]
    public void Job03_car_shop_browses_buys_a_car_paints_it_and_plays_the_tutorial_first()
    {
        // 20000 coins cover the 16000 car and leave 4000.
        Game.Start("_carshop", () => _GameManager.gameMONEY = 20000);
        Engine.Run(1);
        Assert.Contains("EVIL XLi", Game.Screen);
        Game.Press("left", 2);
        Assert.Contains("MUSCLE XT", Game.Screen);
        Assert.Contains("[buy 160x80]\n16000", Game.Screen);
        // Buying the second car sets CAR2_AVAILABLE, removes the buy button and shows the car's x2
        // multiplier.
        Game.Press("b", 2);
        Assert.Equal(1, _GameManager.CAR2_AVAILABLE);
        Assert.Contains("4000\n[coins", Game.Screen);
        Assert.DoesNotContain("[buy", Game.Screen);
        Assert.Contains("multiplier x2", Game.Screen);
        Assert.Equal(2, _GameManager.CAR_MULTIPLIER);
        // c opens the paint window, 3 picks the colour, and q saves it as CAR2_COLOR.
        Game.Press("c");
        Assert.Contains("[color_whiteRed 80x80]", Game.Screen);
        Game.Press("3");
        Game.Press("q");
        Assert.Equal("whiteRed", _GameManager.CAR2_COLOR);
        Game.Press("left", 2);
        Assert.Contains("X-FORCE CS", Game.Screen);
        Assert.Contains("multiplier x3", Game.Screen);
        // Back on the bought car, p plays; the tutorial is still on in a fresh save, so _tutorial
        // loads.
        Game.Press("right", 2);
        Game.Press("p", 2);
        Assert.Equal("_tutorial", Application.loadedLevelName);
    }

    [Fact]
    public void Job04_shop_sells_a_nitro_for_500_after_a_confirm_and_saves_on_closing()
    {
        Game.Start("_home");
        // s opens the shop, 1 the nitro, and a asks for confirmation, which s gives.
        Game.Press("s");
        Game.Press("1");
        Game.Press("a");
        Assert.Contains("Buy Nitro?\nDo you want to buy \n Nitro?", Game.Screen);
        Game.Press("s", 1.5f);
        // The fresh save's coins less 500 leave 4500, and one nitro is held.
        Assert.Contains("4500\n[coins", Game.Screen);
        Assert.Contains("NITRO (500)\n1", Game.Screen);
        // Closing the shop writes the save, and the reload reads it back from the file.
        Game.Press("q");
        Assert.Contains("Created by", Game.Screen);
        PlayerPrefs.Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("NITRO_TIMES"));
        Assert.Equal(4500, PlayerPrefs.GetInt("gameMONEY"));
    }

    [Fact]
    public void Job05_settings_reset_everything_but_the_money_and_closing_brings_the_home_back()
    {
        Game.Start("_home", () =>
        {
            _GameManager.gameMONEY = 900;
            _GameManager.NITRO_TIMES = 4;
            _GameManager.TUTORIAL = false;
            _GameManager.gameHighScore = 50;
        });
        Game.Press("c");
        // d asks for the reset, s confirms it, o dismisses the message, and q closes settings.
        Game.Press("d");
        Assert.Contains("Reset all saved data and Game Center?", Game.Screen);
        Game.Press("s", 1.5f);
        Assert.Contains("The game was reset!", Game.Screen);
        Game.Press("o");
        Game.Press("q");
        Assert.Contains("Created by", Game.Screen);
        PlayerPrefs.Reload();
        // The money survives, while nitro, tutorial and high score go back to a new save's values.
        Assert.Equal(900, PlayerPrefs.GetInt("gameMONEY"));
        Assert.Equal(0, PlayerPrefs.GetInt("NITRO_TIMES"));
        Assert.Equal(1, PlayerPrefs.GetInt("TUTORIAL"));
        Assert.Equal(0, PlayerPrefs.GetInt("gameHighScore"));
    }

    [Fact]
    public void Job06_achievements_window_lists_the_earned_ones_over_the_car_shop_and_gives_it_back()
    {
        Game.Boot();
        // The two achievements are saved before _start loads, so they count in the list.
        PlayerPrefs.SetInt("ACH_Novice_Driver", 1);
        PlayerPrefs.SetInt("ACH_Hit_Cops", 1);
        Game.Load("_carshop");
        Engine.Run(1);
        // a opens the window over the car shop, and q gives the car shop back.
        Game.Press("a");
        Assert.Contains("Achievements: 2/22\nNovice Driver\nHit Cops", Game.Screen);
        Assert.DoesNotContain("EVIL XLi", Game.Screen);
        Game.Press("q");
        Assert.DoesNotContain("Achievements:", Game.Screen);
        Assert.Contains("EVIL XLi", Game.Screen);
        Game.Press("h", 2);
        Assert.Equal("_home", Application.loadedLevelName);
    }

    [Fact]
    public void Job07_driving_gives_control_after_half_a_second_then_lanes_nitro_brake_and_hud()
    {
        Game.Start("_game", () =>
        {
            _GameManager.TUTORIAL = false;
            // The car name and colour together choose the player's material, which is named after
            // both.
            _GameManager.CAR_NAME = "MUSCLE_XT";
            _GameManager.CAR_COLOR = "blackRed";
            _GameManager.NITRO_TIMES = 1;
        });
        GameObject.FindGameObjectsWithTag("Generate")[0].SetActive(false);
        Assert.Equal("PLAYER_CAR_MUSCLE_XT_blackRed", Game.Player.renderer.material.name);
        // Control comes between 0.4 s and 0.6 s after the scene loads.
        Engine.Run(0.4f);
        Assert.False(_GameManager.ENABLE_CONTROL);
        Engine.Run(0.2f);
        Assert.True(_GameManager.ENABLE_CONTROL);

        // After one lane change left, the HUD line shows P in its new place and the distance
        // appears, while the camera matches the car's x from behind it.
        Game.Press("left");
        Assert.Equal(-2, Game.Player.position.x);
        Assert.Contains("|  P   |", Game.Screen);
        Assert.Contains("\n" + _GameManager.currentLevelDistance + "\n", Game.Screen);
        Assert.Equal(-2, Camera.main.transform.position.x);
        Assert.True(Camera.main.transform.position.z < Game.Player.position.z);

        // Up spends the only charge and shows the nitro icon.
        Game.Press("up");
        Assert.Equal(0, _GameManager.NITRO_TIMES);
        Assert.Contains("[Nitro_Icon 40x40]", Game.Screen);
        Assert.True(_GameManager.GASOLINE < 15);
        Assert.DoesNotContain("[reserve", Game.Screen);
        // Dropping the fuel to 3 brings up the low fuel bar and the reserve icon.
        _GameManager.GASOLINE = 3;
        Engine.Run(0.1f);
        Assert.Contains("[fuel 20x3]\n[reserve 40x40]", Game.Screen);

        // With the nitro ended, braking brings no police at 1.4 s and one police car at 1.6 s.
        _GameManager.NITRO_TIME = 0;
        Engine.Run(1);
        Engine.Hold("down");
        Engine.Run(1.4f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("POLICE"));
        Engine.Run(0.2f);
        Assert.Single(GameObject.FindGameObjectsWithTag("POLICE"));
    }

    [Fact]
    public void Job08_pickups_pay_money_fill_the_timers_and_the_tank_and_show_extra_points()
    {
        Game.Drive();
        Game.Place("itens/moneyPack", 30, 2);
        Engine.Run(1);
        Assert.Equal(50, _GameManager.currentLevelMoney);
        Assert.Contains("MONEY PACK\n+50", Game.Screen);

        Game.Place("itens/PowerUp_2x", 30, 2);
        Engine.Run(1);
        Assert.Contains("[x2_Icon 40x40]", Game.Screen);
        // Under x2 the eight coins pay 8 × 2 = 16.
        Game.Place("itens/money100_8", 30, 2);
        Engine.Run(1.5f);
        Assert.Equal(50 + 8 * 2, _GameManager.currentLevelMoney);

        // With the magnet on, the same coins are picked up from the x -6 lane while the car is at
        // x 2, and with x2 still running they add another 16.
        Game.Place("itens/PowerUp_Magnet", 30, 2);
        Engine.Run(1);
        Assert.Contains("[Magnet_Icon 40x40]", Game.Screen);
        Game.Place("itens/money100_8", 40, -6);
        Engine.Run(2.5f);
        Assert.Equal(50 + 16 + 16, _GameManager.currentLevelMoney);

        float fuel = _GameManager.GASOLINE;
        Game.Place("itens/powerUp_Gasoline", 30, 2);
        Engine.Run(1);
        // The gasoline pickup adds between 7.5 and 8, since the car keeps burning fuel during that
        // second.
        Assert.InRange(_GameManager.GASOLINE, fuel + 7.5f, fuel + 8);
        Assert.Contains("GASOLINE\n+100", Game.Screen);

        // The nitro pickup starts nitro without spending a charge, so NITRO_TIMES stays 0.
        Game.Place("itens/PowerUp_Nitro", 30, 2);
        Engine.Run(1);
        Assert.True(_GameManager.NITRO_TIME > 0);
        Assert.Equal(0, _GameManager.NITRO_TIMES);
    }

    [Fact]
    public void Job09_road_sections_come_ahead_and_go_behind_with_traffic_and_a_bending_road()
    {
        Game.Start("_game", () =>
        {
            _GameManager.TUTORIAL = false;
            _GameManager.NITRO_TIME_MAX = 30;
            _GameManager.NITRO_TIMES = 1;
        });
        // Road sections are the untagged objects whose names contain _248 or _608.
        GameObject[] Sections() => GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name.Contains("_248") || g.name.Contains("_608")).ToArray();
        Engine.Run(1);
        var road = Camera.main.transform.position;
        // A negative offset shows the road bending.
        Assert.True(_CurveManager.Offset.x < 0);
        Game.Press("up");
        // Generated traffic appears within 5 s, and two sections are loaded at that point.
        Assert.True(Game.Until(() => GameObject.FindGameObjectsWithTag("Vehicle").Length > 0, 5));
        Assert.Equal(2, Sections().Length);
        // The section at z 0 is removed within 10 s once passed. All remaining sections start at
        // 248 or later, and no vehicle is more than 40 behind the player.
        GameObject first = Sections().Single(s => s.transform.position.z == 0);
        Assert.True(Game.Until(() => first == null, 10));
        Assert.True(Sections().All(s => s.transform.position.z >= 248));
        Assert.All(GameObject.FindGameObjectsWithTag("Vehicle"), v => Assert.True(v.transform.position.z > Game.Player.position.z - 40));
        Assert.False(_GameManager.CAR_CRASHED);
    }

    [Fact]
    public void Job10_a_traffic_crash_is_revived_by_a_repair_charge()
    {
        Game.Drive(() => _GameManager.REPAIR_TIMES = 1);
        Game.Press("left");
        // The sedan goes into the x -2 lane the car has moved to.
        Game.Place("Vehicles/car_sedan_GRAY", 30, -2);
        Assert.True(Game.Until(() => _GameManager.CAR_CRASHED, 3));
        // 0.2 s after the crash the repair panel shows, and the car is revived within 2 s.
        Engine.Run(0.2f);
        Assert.Contains("[repair 200x200]", Game.Screen);
        Assert.True(Game.Until(() => !_GameManager.CAR_CRASHED, 2));
        // The charge is spent, the car is back at x 2, and the panel is gone.
        Engine.Run(1);
        Assert.True(_GameManager.ENABLE_CONTROL);
        Assert.Equal(0, _GameManager.REPAIR_TIMES);
        Assert.Equal(2, Game.Player.position.x);
        Assert.DoesNotContain("[repair", Game.Screen);
    }

    [Fact]
    public void Job11_pause_stops_time_shows_the_achievements_and_resumes_after_a_countdown()
    {
        Game.Drive();
        // p pauses the game, so time stops and the distance stays put for a second.
        Game.Press("p", 0.5f);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Achievements: 0/22", Game.Screen);
        Assert.Contains("PAUSED\n[home 180x80]\n[resume 180x80]", Game.Screen);
        int distance = _GameManager.currentLevelDistance;
        Engine.Run(1);
        Assert.Equal(distance, _GameManager.currentLevelDistance);
        // r starts a countdown from 3. Three seconds later time runs again and the distance grows.
        Game.Press("r", 0.5f);
        Assert.Contains("[3 100x100]", Game.Screen);
        Engine.Run(3);
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("PAUSED", Game.Screen);
        Assert.True(_GameManager.currentLevelDistance > distance);
        // After pausing again, h leaves for the home screen.
        Game.Press("p", 0.5f);
        Game.Press("h", 2);
        Assert.Equal("_home", Application.loadedLevelName);
    }

    [Fact]
    public void Job12_game_over_counts_the_score_banks_the_money_and_takes_the_bail_on_leaving()
    {
        Game.Drive(() => _GameManager.gameMONEY = 1000);
        _GameManager.currentLevelMoney = 137;
        // 0.01 fuel ends the run soon after, with 137 coins of run money.
        _GameManager.GASOLINE = 0.01f;
        Assert.True(Game.Until(() => _GameManager.GUI_Window_GameOver.active, 15));
        Engine.Run(0.5f);
        // gameHighScore already holds the run's score once the window is up, but at 0.5 s the
        // counting has not yet reached it; three more seconds show the full line.
        int score = _GameManager.gameHighScore;
        Assert.True(score > 137);
        Assert.DoesNotContain("SCORE x1\n" + score + "\n", Game.Screen);
        Engine.Run(3);
        Assert.Contains("SCORE x1\n" + score + "\nDISTANCE\n", Game.Screen);
        Assert.Contains("MONEY\n137\nBAIL 10%\n-13", Game.Screen);
        // A fresh save has no high score, so this run's score is new and is reported once to
        // Social.
        Assert.Contains("NEW HIGH SCORE!\n" + score, Game.Screen);
        Assert.Equal(score, Social.scores.Single().score);
        // 1000 + 137 is banked, and leaving takes a bail of 13, so 1124 is written to the save.
        Assert.Equal(1137, _GameManager.gameMONEY);
        Game.Press("h", 3);
        Assert.Equal("_home", Application.loadedLevelName);
        Assert.Equal(1124, _GameManager.gameMONEY);
        PlayerPrefs.Reload();
        Assert.Equal(1124, PlayerPrefs.GetInt("gameMONEY"));
        Assert.Equal(score, PlayerPrefs.GetInt("gameHighScore"));
    }

    [Fact]
    public void Job13_tutorial_steps_follow_the_players_keys_then_the_game_loads_with_the_tutorial_off()
    {
        Game.Start("_tutorial");
        GameObject.FindGameObjectsWithTag("Generate")[0].SetActive(false);
        // The first prompt is up by 2.6 s, and each key the player presses moves on to the next
        // step.
        Engine.Run(2.6f);
        Assert.Contains("Swipe left or right\nto dodge vehicles", Game.Screen);
        Game.Press("left");
        Assert.Contains("Swipe down to brake", Game.Screen);
        Engine.Hold("down");
        Engine.Run(0.5f);
        Assert.Contains("Keep holding brake", Game.Screen);
        // Holding the brake long enough brings up the nitro prompt, which names the one charge.
        Assert.True(Game.Until(() => Game.Screen.Contains("Swipe up to activate nitrous\n(you have 1 available)"), 4));
        Engine.Release("down");
        Game.Press("up");
        Assert.Contains("Using the nitrous you can take down", Game.Screen);
        Assert.True(Game.Until(() => Game.Screen.Contains("Don't let your tank hit empty!"), 15));
        // A gasoline pickup in the car's lane answers the fuel step. After it, _game loads with
        // the tutorial off and traffic generation on.
        Game.Place("itens/powerUp_Gasoline", 30, Game.Player.position.x);
        Assert.True(Game.Until(() => Application.loadedLevelName == "_game", 10));
        Assert.False(_GameManager.TUTORIAL);
        Assert.True(_GameManager.GEN_VEHICLES);
    }

    [Fact]
    public void Job14_progress_is_saved_on_quitting_and_loaded_at_the_next_start()
    {
        // The prefs file is kept so the second boot reads the same file.
        string prefs = Game.Start("_home");
        _GameManager.gameMONEY = 1234;
        _GameManager.NITRO_TIMES = 3;
        _GameManager.NITRO_TIME_MAX = 20;
        _GameManager.CAR2_AVAILABLE = 1;
        _GameManager.CAR_NAME = "MUSCLE_XT";
        _GameManager.CAR2_COLOR = "redWhite";
        _GameManager.gameHighScore = 777;
        _GameManager.GIFT_TwitterFollow = true;
        _GameManager.TUTORIAL = false;
        // Quitting writes the save. Boot on the same file resets the engine and the statics, so
        // the values below can only come back through loading.
        Application.Quit();

        Game.Boot(prefs);
        Game.Load("_home");
        Assert.Equal(1234, _GameManager.gameMONEY);
        Assert.Equal(3, _GameManager.NITRO_TIMES);
        Assert.Equal(20, _GameManager.NITRO_TIME_MAX);
        Assert.Equal(1, _GameManager.CAR2_AVAILABLE);
        Assert.Equal("MUSCLE_XT", _GameManager.CAR_NAME);
        Assert.Equal("redWhite", _GameManager.CAR2_COLOR);
        Assert.Equal(777, _GameManager.gameHighScore);
        Assert.True(_GameManager.GIFT_TwitterFollow);
        Assert.False(_GameManager.TUTORIAL);
    }

    [Fact]
    public void Job15_debug_overlays_show_fps_debug_labels_and_the_numeric_keyboard_button()
    {
        Game.Drive();
        Engine.Run(1);
        // The fps overlay reads 60 under the fixed frame step.
        Assert.Contains("fps : 60\navg: ", Game.Screen);
        // A label set through var2 shows as its name and value.
        _DebugPrint.var2("speed", "1.4");
        Assert.Contains("speed: 1.4", Game.Screen);
        Assert.Contains("(fps)", Game.Screen);
        // A click at x 20, 40 above the bottom edge, opens the numeric keyboard.
        Engine.Click(20, Screen.height - 40);
        Engine.Run(0.1f);
        Assert.Contains("keyboard: _", Game.Screen);
        // Typing 4 and 2 and then return shows 42 in the button and closes the keyboard.
        Game.Press("4", 0.1f);
        Game.Press("2", 0.1f);
        Game.Press("return", 0.1f);
        Assert.Contains("(42)", Game.Screen);
        Assert.DoesNotContain("keyboard:", Game.Screen);
    }
}
