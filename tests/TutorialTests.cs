/*
 * Checks that each tutorial step ignores input meant for later steps, and that the tank is held at
 * 10 while the fuel step has not come.
 */
using UnityEngine;
using Xunit;

/// <summary>The tutorial's steps: each waits for its own turn, and the tank is held at 10.</summary>
public class TutorialTests
{
    [Fact]
    public void Steps_wait_for_their_turn_and_the_tank_is_held_at_10_until_the_fuel_step()
    {
        Game.Start("_tutorial");
        GameObject.FindGameObjectsWithTag("Generate")[0].SetActive(false);
        Engine.Run(1);
        Assert.Contains("TUTORIAL", Game.Screen);
        // Left and right during the intro do not bring up the brake step, and a held down key does
        // not move past the steering prompt.
        Game.Press("left", 0.4f);
        Game.Press("right", 0.4f);
        Assert.DoesNotContain("Swipe down to brake", Game.Screen);
        Engine.Run(0.8f);
        Assert.DoesNotContain("TUTORIAL", Game.Screen);
        Engine.Hold("down");
        Engine.Run(0.5f);
        Engine.Release("down");
        Engine.Run(0.5f);
        Assert.Contains("Swipe left or right", Game.Screen);
        // Fuel set to 8 is put back to 10 within one frame.
        _GameManager.GASOLINE = 8;
        Engine.Frame();
        Assert.Equal(10, _GameManager.GASOLINE);
        Game.Press("right");
        Assert.Contains("Swipe down to brake", Game.Screen);
        // After the brake prompt, up neither moves on nor starts nitro.
        Game.Press("up");
        Assert.Contains("Swipe down to brake", Game.Screen);
        Assert.Equal(0, _GameManager.NITRO_TIME);
    }
}
