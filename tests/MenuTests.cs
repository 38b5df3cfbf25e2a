/*
 * Checks the rules the start-up, home and settings menus rest on by driving the game through the
 * test harness. Most facts follow one order: boot or start, set what the game reads at load
 * (screen size, UI culture, saved prefs, a TestServer answering web requests), load a scene, then
 * press keys or run time. Each fact then checks the text of Game.Screen, the fields of
 * _GameManager and the URLs the engine was asked to open.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Start-up, home and settings: the rules that the menus rest on.</summary>
public class MenuTests
{
    [Fact]
    public void Gui_scale_comes_in_bands_of_the_shorter_screen_side()
    {
        // Each row is a screen width, height and expected scale. The last row, 480x800, is 800x480
        // turned upright and expects the same 0.7, so the band follows the shorter side. The rows
        // 320x240 and 400x241 sit on either side of a band edge.
        var bands = new (int w, int h, float scale)[]
        {
            (320, 240, 0.36f), (400, 241, 0.4f), (480, 320, 0.5f), (640, 400, 0.6f), (800, 480, 0.7f),
            (854, 510, 0.8f), (960, 580, 0.9f), (1136, 640, 1f), (1280, 800, 1.2f), (2560, 1280, 1.5f), (480, 800, 0.7f),
        };
        foreach (var (w, h, scale) in bands)
        {
            // The size is set after Boot and before Load, so each row's size is in place when the
            // scene loads and the scale is worked out.
            Game.Boot();
            Engine.width = w;
            Engine.height = h;
            Game.Load();
            Assert.Equal(scale, _GameManager.GUI_SCALE);
        }
        // The last row's 480x800 screen is still set here, so the exit button's size is checked at
        // that row's 0.7 scale.
        Engine.Load("_home");
        Engine.Frame();
        Assert.Contains("[exit 84x42]", Game.Screen);
    }

    [Fact]
    public void Language_is_portuguese_only_for_a_portuguese_system_and_a_saved_choice_wins()
    {
        var culture = CultureInfo.CurrentUICulture;
        // The UI culture is process-wide, and the finally block puts it back so later tests do not
        // run under es-ES.
        try
        {
            // es-ES is a non-Portuguese system culture, so the credits show in English and
            // translate returns its second, English, argument.
            CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
            Game.Start("_home");
            Assert.Contains("Created by Jane Doe", Game.Screen);
            Assert.Equal("en", _GameManager.translate("pt", "en"));

            Game.Boot();
            // A saved language of 0 gives Portuguese while the culture is still es-ES, which shows
            // that the saved choice wins over the system.
            PlayerPrefs.SetInt("language", 0);
            Game.Load("_home");
            Assert.Contains("Criado por Jane Doe", Game.Screen);
            Assert.Equal("pt", _GameManager.translate("pt", "en"));
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void Loading_keeps_the_defaults_for_missing_keys_and_whole_seconds_for_upgrades()
    {
        string prefs = Game.Start();
        // 12.7 is saved and 12 comes back on load, so upgrade seconds are cut to whole seconds and
        // not rounded up to 13.
        _GameManager.NITRO_TIME_MAX = 12.7f;
        _GameManager.SaveGame();
        // Three keys are removed after the save to check that missing keys keep their defaults:
        // tutorial on, the first car and 5000 coins.
        PlayerPrefs.DeleteKey("TUTORIAL");
        PlayerPrefs.DeleteKey("CAR_NAME");
        PlayerPrefs.DeleteKey("gameMONEY");
        PlayerPrefs.Save();

        // Booting with the prefs that the first start returned makes the second load read the
        // saved data without the removed keys.
        Game.Boot(prefs);
        Game.Load();
        Assert.Equal(12, _GameManager.NITRO_TIME_MAX);
        Assert.True(_GameManager.TUTORIAL);
        Assert.Equal("EVIL_XLi", _GameManager.CAR_NAME);
        Assert.Equal(5000, _GameManager.gameMONEY);
        Assert.Equal(5, _GameManager.MOSTWANTED);
    }

    [Fact]
    public void Ad_box_stays_hidden_without_connection_or_with_a_bad_link_and_q_closes_it()
    {
        // No TestServer is running here, so the ad box stays hidden after a second.
        Game.Start("_home");
        Engine.Run(1);
        Assert.DoesNotContain("[close", Game.Screen);

        // A body that is not a link keeps the box hidden, and only one request reaches the server,
        // so nothing more is fetched after that answer.
        using (var server = new TestServer(url => url.EndsWith("adbox.txt") ? "promo" : "JPEG"))
        {
            Game.Start("_home");
            Engine.Run(1);
            Assert.DoesNotContain("[close", Game.Screen);
            Assert.Single(server.requests);
        }
        // A full link in the text shows the close button within half a second. Pressing q hides it
        // without opening any URL.
        using (new TestServer(url => url.EndsWith("adbox.txt") ? "http://www.gamestudio.example/promo" : "JPEG"))
        {
            Game.Start("_home");
            Engine.Run(0.5f);
            Assert.Contains("[close 60x60]", Game.Screen);
            Game.Press("q");
            Assert.DoesNotContain("[close", Game.Screen);
            Assert.Empty(Engine.urls);
        }
    }

    [Fact]
    public void Settings_website_opens_only_when_the_site_answers()
    {
        // The first c opens settings and the second presses the website button. With no server, an
        // error alert shows and no URL is opened, and o dismisses it.
        Game.Start("_home");
        Game.Press("c");
        Game.Press("c");
        Assert.Contains("Error!\nContoso Games\nconnection error", Game.Screen);
        Assert.Empty(Engine.urls);
        Game.Press("o");

        // Once the site answers, the same button opens it. The probe request goes to the root with
        // a trailing slash, while the opened URL has none.
        using (var server = new TestServer(url => "ok"))
        {
            Game.Press("c");
            Assert.Equal(new[] { "http://www.contosogames.example" }, Engine.urls);
            Assert.Equal("http://www.contosogames.example/", server.requests[0]);
        }
    }

    [Fact]
    public void Settings_show_the_leaderboard_until_a_key_and_invite_only_flashes()
    {
        // The high score is set at load and also reported under busted_highscore, so the
        // leaderboard has an entry to list.
        Game.Start("_home", () => _GameManager.gameHighScore = 4321);
        Social.ReportScore(4321, "busted_highscore", null);
        Game.Press("c");
        Game.Press("a");
        Assert.Contains("Game Center leaderboard\n  busted_highscore: 4321", Game.Screen);
        // Pressing b leaves the leaderboard and presses invite. That only shows a touch banner,
        // which is gone within 5 seconds, opens no URL and leaves RESET in place.
        Game.Press("b", 0.1f);
        Assert.DoesNotContain("leaderboard", Game.Screen);
        Assert.Contains("[touch 800x90]\nINVITE", Game.Screen);
        Engine.Run(5);
        Assert.DoesNotContain("[touch", Game.Screen);
        Assert.Empty(Engine.urls);
        Assert.Contains("RESET", Game.Screen);
    }

    [Fact]
    public void Reset_raises_a_negative_balance_to_zero_clears_the_achievements_and_no_keeps_all()
    {
        string prefs = Game.Boot();
        // The achievement pref is set before load, so GAMECENTER starts with ACH_Most_Wanted_4
        // true.
        PlayerPrefs.SetInt("ACH_Most_Wanted_4", 1);
        Game.Load("_home", () =>
        {
            _GameManager.gameMONEY = -300;
            _GameManager.MOSTWANTED = 4;
            _GameManager.GAMECENTER.NITRO_USE_COUNT = 7;
        });
        Assert.True(_GameManager.GAMECENTER.ACH_Most_Wanted_4);
        Game.Press("c");
        Game.Press("d");
        // Answering n to the reset confirm changes nothing: the rank stays at 4 and the balance at
        // -300.
        Game.Press("n", 1.5f);
        Assert.Equal(4, _GameManager.MOSTWANTED);
        Assert.Equal(-300, _GameManager.gameMONEY);

        Game.Press("d");
        // Answering s resets: -300 is raised to 0, the rank goes back to 5, the nitro count is
        // cleared and the achievement is cleared both in memory and in prefs.
        Game.Press("s", 1.5f);
        Assert.Equal(0, _GameManager.gameMONEY);
        Assert.Equal(5, _GameManager.MOSTWANTED);
        Assert.False(_GameManager.GAMECENTER.ACH_Most_Wanted_4);
        Assert.Equal(0, _GameManager.GAMECENTER.NITRO_USE_COUNT);
        Assert.False(PlayerPrefs.HasKey("ACH_Most_Wanted_4"));
    }
}
