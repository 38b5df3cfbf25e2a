/*
 * Checks touch input on a phone: the platform is set to Android before the home scene loads, and
 * touches are fed through Engine.Touch. Touch makes one Began touch at a point and runs time.
 * Swipe begins at (600, 300), runs one frame so the start is seen, then moves by the offset.
 */
using UnityEngine;
using Xunit;

/// <summary>On a phone the scripts read touches: buttons by HitTest, swipes to steer and brake.</summary>
public class TouchTests
{
    static void Touch(float x, float y, float seconds = 0.5f)
    {
        Engine.Touch(x, y, TouchPhase.Began);
        Engine.Run(seconds);
    }

    static void Swipe(float dx, float dy, float seconds = 0.5f)
    {
        Engine.Touch(600, 300, TouchPhase.Began);
        Engine.Frame();
        Engine.Touch(600 + dx, 300 + dy, TouchPhase.Moved);
        Engine.Run(seconds);
    }

    [Fact]
    public void On_a_phone_touches_press_the_buttons_and_swipes_steer_and_brake()
    {
        Game.Boot();
        Engine.platform = RuntimePlatform.Android;
        Game.Load("_home");
        Engine.Run(1);
        // These points land on the home buttons that open the shop and then the credits.
        Touch(500, 150, 1);
        Assert.Contains("UPGRADES", Game.Screen);
        Touch(1200, 640, 1);
        Assert.Contains("Created by", Game.Screen);

        Engine.Load("_game");
        _GameManager.TUTORIAL = false;
        // The tutorial is turned off and the first Generate object is deactivated, so the run has
        // only the player's own moves.
        GameObject.FindGameObjectsWithTag("Generate")[0].SetActive(false);
        Engine.Run(1);
        // A 100-pixel left swipe moves the player to x = -2. A 150-pixel down swipe brakes, and
        // ending the touch sets braking back to 0.
        Swipe(-100, 0);
        Assert.Equal(-2, Game.Player.position.x);
        Swipe(0, -150, 0.3f);
        Assert.True(_GameManager.BRAKING_TIME > 0);
        Engine.Touch(600, 150, TouchPhase.Ended);
        Engine.Frame();
        Assert.Equal(0, _GameManager.BRAKING_TIME);
        // A touch near the bottom-left corner pauses (timeScale 0), and a touch near the middle
        // resumes play within 4 seconds.
        Touch(40, 660, 0.1f);
        Assert.Equal(0, Time.timeScale);
        Touch(700, 330, 4);
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("PAUSED", Game.Screen);
    }
}
