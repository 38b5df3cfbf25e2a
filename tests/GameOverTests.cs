/*
 * Opens the game over window for staged runs and checks its totals, the banked money, the bail and
 * the distance achievements. GameOver drives a quiet run, stops the car and turns off control,
 * writes the run's distance, money and extra points into _GameManager, then opens the window and
 * waits 3.5 s for the counting to finish.
 */
using UnityEngine;
using Xunit;

/// <summary>The game over window: the score, the bank and the bail, the exits and the Most Wanted
/// distance achievements.</summary>
public class GameOverTests
{
    /// <summary>A run that stands still with these results, ended as CarController ends it.</summary>
    static void GameOver(int distance, int money, int extra = 0, int bank = 1000, int highScore = 0, System.Action setup = null)
    {
        Game.Drive(() =>
        {
            _GameManager.gameMONEY = bank;
            _GameManager.gameHighScore = highScore;
            _GameManager.SCORE_MULTIPLIER = 2;
            _GameManager.MOSTWANTED = 3;
            setup?.Invoke();
        });
        // With CarController off the car stands still, so driving cannot change the values written
        // below.
        Game.Player.GetComponent<CarController>().enabled = false;
        _GameManager.ENABLE_CONTROL = false;
        _GameManager.currentLevelDistance = distance;
        _GameManager.currentLevelMoney = money;
        _GameManager.currentLevelExtraPoints = extra;
        _GameManager.GUI_Window_GameOver.SetActiveRecursively(true);
        Engine.Run(3.5f);
    }

    [Fact]
    public void Score_is_the_run_total_times_the_multipliers_and_the_bail_a_tenth_in_whole_coins()
    {
        // The total 1200 + 20 + 137 = 1357, times the x6 shown for SCORE_MULTIPLIER 2 with
        // MOSTWANTED 3, gives 8142. The bail is 137 / 10 = 13.7, cut to 13.
        GameOver(1200, 137, extra: 20, highScore: 100000);
        Assert.Contains("SCORE x6\n8142\nDISTANCE\n1200\nEXTRA POINTS\n20\nMONEY\n137\nBAIL 10%\n-13\nHIGH SCORE\n100000", Game.Screen);
        Assert.DoesNotContain("NEW HIGH SCORE", Game.Screen);
        // 8142 is below the high score of 100000, so no score is reported.
        Assert.Empty(Social.scores);
        // The run's money is banked when the window opens, giving 1000 + 137. Leaving for home
        // takes the bail, leaving 1137 - 13 = 1124.
        Assert.Equal(1137, _GameManager.gameMONEY);
        Game.Press("h", 3);
        Assert.Equal("_home", Application.loadedLevelName);
        Assert.Equal(1124, _GameManager.gameMONEY);
        Assert.Equal(100000, _GameManager.gameHighScore);
        Assert.Equal(137, _GameManager.gameHighMoney);
        Assert.Equal(1200, _GameManager.gameHighDistance);
    }

    [Fact]
    public void The_shop_takes_the_bail_and_gives_the_window_back_and_p_plays_again()
    {
        // The score is 600 × 6 = 3600. Opening the shop takes the bail of 10 at once, and playing
        // again does not take it a second time.
        GameOver(500, 100);
        Game.Press("s", 2.5f);
        Assert.Equal(1090, _GameManager.gameMONEY);
        Assert.Contains("UPGRADES", Game.Screen);
        Assert.DoesNotContain("SCORE x6", Game.Screen);
        Game.Press("q");
        Assert.Contains("SCORE x6\n3600", Game.Screen);
        Game.Press("p", 2.5f);
        Assert.Equal(1090, _GameManager.gameMONEY);
        Assert.Equal("_game", Application.loadedLevelName);
        Assert.False(_GameManager.GUI_Window_GameOver.active);
        Assert.Equal(0, _GameManager.currentLevelMoney);
    }

    [Fact]
    public void A_run_without_earnings_pays_no_bail()
    {
        // With no money earned the bail is 0, so the bank stays at 300.
        GameOver(500, 0, bank: 300);
        Assert.Contains("BAIL 10%\n-0", Game.Screen);
        Game.Press("h", 3);
        Assert.Equal(300, _GameManager.gameMONEY);
    }

    [Fact]
    public void Distance_unlocks_one_most_wanted_tier_per_run_and_shows_the_achievements()
    {
        // 50000 unlocks tier 4 alone. The second run, with tier 4 already held, unlocks tier 3
        // from 30000.
        GameOver(50000, 0);
        Assert.True(_GameManager.GAMECENTER.ACH_Most_Wanted_4);
        Assert.False(_GameManager.GAMECENTER.ACH_Most_Wanted_3);
        Assert.Contains("Achievements: 1/22\nMost Wanted 4", Game.Screen);

        GameOver(30000, 0, setup: () => _GameManager.GAMECENTER.ACH_Most_Wanted_4 = true);
        Assert.True(_GameManager.GAMECENTER.ACH_Most_Wanted_3);
        Assert.False(_GameManager.GAMECENTER.ACH_Most_Wanted_2);
        Assert.Contains("Achievements: 2/22", Game.Screen);
    }
}
