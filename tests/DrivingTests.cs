/*
 * Plays short runs of the _game scene through the Game helper and checks driving rules against
 * _GameManager's statics, the player transform and the screen text. Most tests start from
 * Game.Drive, which turns off the Generate trigger so that only vehicles and pickups put down with
 * Game.Place are on the road. Each call to Drive or Start boots a fresh run, so one test can chain
 * several scenarios. Timings are checked by bracketing an event between two Engine.Run calls,
 * while Game.Until polls a condition frame by frame. MostTraffic leaves the Generate trigger on
 * and lays road sections ahead so the spawn markers fill them with traffic.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The run: lanes, hits and crashes, repairs, police, fuel, nitro, ramps, power-up timers,
/// cash and traffic.</summary>
public class DrivingTests
{
    /// <summary>
    /// Polls each frame until the crash flag is set and gives up after that many seconds; it
    /// returns true only when the crash came in time.
    /// </summary>
    static bool Crashed(float seconds) => Game.Until(() => _GameManager.CAR_CRASHED, seconds);

    [Fact]
    public void Lanes_change_one_at_a_time_and_the_outer_lanes_only_below_speed_1_31()
    {
        // One nitro charge is loaded so the later up press can push the speed past 1.31.
        Game.Drive(() => _GameManager.NITRO_TIMES = 1);
        Engine.Press("left");
        // The single frame lets the first lane change begin, so the next press arrives while it is
        // under way and must not add a second lane.
        Engine.Frame();
        Game.Press("left", 0.5f);
        // Lanes sit 4 apart. The car starts at x 2 in zone 3, so one change left gives x -2 and
        // zone 2, and two more reach x -10 in zone 0.
        Assert.Equal(-2, Game.Player.position.x);
        Assert.Equal(2, _GameManager.currentPlayerZone);
        Game.Press("left", 0.5f);
        Game.Press("left", 0.5f);
        Assert.Equal(-10, Game.Player.position.x);
        Assert.Equal(0, _GameManager.currentPlayerZone);
        for (int i = 0; i < 4; i++) Game.Press("right", 0.5f);
        Assert.Equal(4, _GameManager.currentPlayerZone);
        Game.Press("up", 1.5f);
        Assert.True(_GameManager.CAR_CURRENT_SPEED >= 1.31f);
        // At nitro speed a right press leaves the car at x 6 in zone 4.
        Game.Press("right", 0.5f);
        Assert.Equal(6, Game.Player.position.x);
        Assert.Equal(4, _GameManager.currentPlayerZone);
    }

    [Fact]
    public void A_traffic_hit_on_the_right_bumps_when_braking_or_slow_without_police_else_crashes_and_nitro_scores()
    {
        // Case one: a sedan in the player's lane with no police about bumps the car back, which
        // shows as a negative speed, and calls one police car instead of crashing.
        Game.Drive();
        Game.Place("Vehicles/car_sedan_WHITE", 20, 2);
        Assert.True(Game.Until(() => _GameManager.CAR_CURRENT_SPEED < 0, 3));
        Assert.False(_GameManager.CAR_CRASHED);
        Assert.Single(GameObject.FindGameObjectsWithTag("POLICE"));

        Game.Drive();
        // Case two: with a police car already on the road, far ahead in the outer left lane, the
        // same hit is a crash.
        Game.Place("Player/POLICE_Interceptor", 300, -10);
        Game.Place("Vehicles/car_sedan_WHITE", 20, 2);
        Assert.True(Crashed(3));

        Game.Drive();
        Engine.Run(2);
        Assert.True(_GameManager.CAR_CURRENT_SPEED > 1);
        // Case three: braking above speed 1 turns a close hit into a bump.
        Engine.Hold("down");
        Game.Place("Vehicles/car_sedan_WHITE", 5, 2);
        Assert.True(Game.Until(() => _GameManager.CAR_CURRENT_SPEED < 0, 1));
        Assert.False(_GameManager.CAR_CRASHED);

        Game.Drive();
        Engine.Run(2);
        // Case four: a school bus met at cruising speed crashes the car.
        Game.Place("Vehicles/bus_school", 30, 2);
        Assert.True(Crashed(2));

        Game.Drive(() => _GameManager.NITRO_TIMES = 1);
        // Case five: under nitro the hit scores 50, counts one hit car and leaves the car running.
        Game.Press("up", 0.1f);
        Game.Place("Vehicles/car_sedan_WHITE", 30, 2);
        Assert.True(Game.Until(() => Game.Screen.Contains("VEHICLE HIT\n+50"), 2));
        Assert.Equal(1, _GameManager.GAMECENTER.HIT_CARS_COUNT);
        Assert.False(_GameManager.CAR_CRASHED);
    }

    [Fact]
    public void Without_a_repair_a_crash_calls_the_police_and_ends_the_run_five_seconds_later()
    {
        // X5_MULTIPLIER is raised above 1 so that the reset to 1 at the end of the run can be
        // seen.
        Game.Drive(() => _GameManager.X5_MULTIPLIER = 5);
        Game.Press("left", 0.5f);
        // The gray sedan goes into the x -2 lane the car has just moved to.
        Game.Place("Vehicles/car_sedan_GRAY", 30, -2);
        Assert.True(Crashed(3));
        Engine.Frame();
        Assert.False(_GameManager.ENABLE_CONTROL);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("POLICE"));
        // The window is still hidden 4.7 s after the crash frame and shows 0.5 s later, so the run
        // ends between those marks, about five seconds after the crash.
        Engine.Run(4.7f);
        Assert.False(_GameManager.GUI_Window_GameOver.active);
        Engine.Run(0.5f);
        Assert.True(_GameManager.GUI_Window_GameOver.active);
        Assert.Equal(1, _GameManager.X5_MULTIPLIER);
    }

    [Fact]
    public void In_the_tutorial_a_crash_is_revived_without_a_repair_charge()
    {
        Game.Start("_tutorial");
        // Switching off the Generate trigger, as Game.Drive does, keeps the tutorial road clear of
        // spawned traffic; the one-second run waits for control.
        GameObject.FindGameObjectsWithTag("Generate")[0].SetActive(false);
        Engine.Run(1);
        Game.Press("left", 0.5f);
        Game.Place("Vehicles/car_sedan_GRAY", 30, -2);
        Assert.True(Crashed(3));
        // The car is revived within two seconds while REPAIR_TIMES and REPAIR_USE_COUNT stay 0, so
        // no charge was spent and the game over window stays hidden.
        Assert.True(Game.Until(() => !_GameManager.CAR_CRASHED, 2));
        Engine.Run(1);
        Assert.True(_GameManager.ENABLE_CONTROL);
        Assert.Equal(0, _GameManager.REPAIR_TIMES);
        Assert.Equal(0, _GameManager.GAMECENTER.REPAIR_USE_COUNT);
        Assert.False(_GameManager.GUI_Window_GameOver.active);
    }

    [Fact]
    public void Braking_calls_the_police_after_1_5_s_and_4_s_more_with_them_is_busted()
    {
        Game.Drive();
        Engine.Hold("down");
        // 1.6 s of braking is just past the 1.5 s at which the police are called.
        Engine.Run(1.6f);
        Assert.Equal(1, _GameManager.POLICE_AVAILABLE);
        // Control is still on 5.3 s after the brake went down and off by 5.7 s, which brackets the
        // bust about four seconds after the call.
        Engine.Run(3.7f);
        Assert.True(_GameManager.ENABLE_CONTROL);
        Engine.Run(0.4f);
        Assert.False(_GameManager.ENABLE_CONTROL);
        Assert.True(Game.Until(() => _GameManager.GUI_Window_GameOver.active, 6));
    }

    [Fact]
    public void Leaving_the_app_pauses_a_drive_until_r_and_changes_nothing_on_the_home()
    {
        // Leaving the app on the home screen keeps time running and the menu buttons shown, with
        // no pause window.
        Game.Start("_home");
        Engine.Pause();
        Engine.Run(1);
        Assert.Contains("[shop 180x80]\n[play 180x80]", Game.Screen);
        Assert.DoesNotContain("PAUSED", Game.Screen);
        Assert.Equal(1, Time.timeScale);

        Game.Drive();
        // During a drive the same event stops time within one frame and opens the pause window
        // with the achievements list.
        Engine.Pause();
        Engine.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Achievements: 0/22", Game.Screen);
        Assert.Contains("PAUSED", Game.Screen);
        // r starts the resume, and 3.5 s covers its countdown before time runs again.
        Game.Press("r", 3.5f);
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("PAUSED", Game.Screen);
    }

    [Fact]
    public void Fuel_drains_0_15_a_second_and_0_2_with_nitro_and_an_empty_tank_ends_the_nitro()
    {
        Game.Drive(() => _GameManager.NITRO_TIMES = 1);
        float fuel = _GameManager.GASOLINE;
        Engine.Run(2);
        // Two seconds at 0.15 a second drain 0.3, checked to two decimals.
        Assert.Equal(0.3f, fuel - _GameManager.GASOLINE, 2);
        Game.Press("up", 0.1f);
        fuel = _GameManager.GASOLINE;
        Engine.Run(2);
        // With nitro on, the same two seconds drain 0.4, which is 0.2 a second.
        Assert.Equal(0.4f, fuel - _GameManager.GASOLINE, 2);
        // At 0.2 a second, 0.01 of fuel runs out well inside the 0.2 s run, so the tank empties
        // and the nitro time falls to 0.
        _GameManager.GASOLINE = 0.01f;
        Engine.Run(0.2f);
        Assert.Equal(0, _GameManager.NITRO_TIME);
        Assert.True(_GameManager.GASOLINE <= 0);
    }

    [Fact]
    public void Nitro_needs_a_charge_and_under_a_second_left_and_rams_police_for_points()
    {
        Game.Drive();
        Game.Press("up", 0.1f);
        // Without a charge the up press starts nothing.
        Assert.Equal(0, _GameManager.NITRO_TIME);
        _GameManager.NITRO_TIMES = 2;
        Game.Press("up", 0.1f);
        Assert.Equal(1, _GameManager.NITRO_TIMES);
        // A second press while the nitro still has more than a second to run spends no charge, so
        // one of the two charges stays and only one use is counted.
        Game.Press("up", 0.1f);
        Assert.Equal(1, _GameManager.NITRO_TIMES);
        Assert.Equal(1, _GameManager.GAMECENTER.NITRO_USE_COUNT);

        // A police car in the player's lane ahead is rammed under that nitro for 500 points,
        // without a crash.
        Game.Place("Player/POLICE_Interceptor", 30, 2);
        Assert.True(Game.Until(() => Game.Screen.Contains("COP DOWN\n+500"), 3));
        Assert.Equal(1, _GameManager.GAMECENTER.HIT_COPS_COUNT);
        Assert.False(_GameManager.CAR_CRASHED);
    }

    [Fact]
    public void A_ramp_takes_the_car_into_the_air_and_its_ramp_out_lands_it()
    {
        Game.Drive();
        var ramp = Game.Place("Objects/ramp_1", 20, 2);
        Assert.True(Game.Until(() => Game.Screen.Contains("JUMPING\n+50"), 2));
        // In the air the body may move up and down and pitch about X; every other axis stays
        // frozen.
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY
            | RigidbodyConstraints.FreezeRotationZ, Game.Player.rigidbody.constraints);
        // The ramp_out child is gone once the car has passed it. 0.2 s later the car is back on
        // the road at height 0.1, with all axes frozen and control on.
        Assert.True(Game.Until(() => ramp.transform.FindChild("ramp_out") == null, 3));
        Engine.Run(0.2f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Game.Player.rigidbody.constraints);
        Assert.Equal(0.1f, Game.Player.position.y);
        Assert.True(_GameManager.ENABLE_CONTROL);
    }

    [Fact]
    public void Timer_panels_take_the_first_free_or_same_slot_and_a_repeat_refills_its_time()
    {
        Game.Drive();
        // Three power-ups 20 apart are met in the order x2, magnet, nitro, and each takes the next
        // free panel; the panels' _AVAILABLE codes then read 2, 3 and 1.
        Game.Place("itens/PowerUp_2x", 30, 2);
        Game.Place("itens/PowerUp_Magnet", 50, 2);
        Game.Place("itens/PowerUp_Nitro", 70, 2);
        Engine.Run(2.5f);
        Assert.Equal(2, _GUI_TimerPanels._PowerUpTimer1._AVAILABLE);
        Assert.Equal(3, _GUI_TimerPanels._PowerUpTimer2._AVAILABLE);
        Assert.Equal(1, _GUI_TimerPanels._PowerUpTimer3._AVAILABLE);
        Assert.Contains("[x2_Icon 40x40]\n[Magnet_Bar", Game.Screen);
        float x2 = _GameManager.X2_TIME;
        // If X2_TIME only counted down it would be below x2 after a second, so ending above x2 + 1
        // shows the second pickup refilled it. Panel 1 keeps the x2 code, so no new slot was
        // taken.
        Game.Place("itens/PowerUp_2x", 40, 2);
        Engine.Run(1);
        Assert.True(_GameManager.X2_TIME > x2 + 1);
        Assert.Equal(2, _GUI_TimerPanels._PowerUpTimer1._AVAILABLE);
    }

    [Fact]
    public void Cash_counts_the_x5_multiplier_the_doubler_and_x2()
    {
        Game.Drive(() =>
        {
            _GameManager.X5_MULTIPLIER = 5;
            _GameManager.CASH_DOUBLER = 2;
        });
        // A money pack pays 50, times 5 for the X5 multiplier and times 2 for the doubler, which
        // gives 500.
        Game.Place("itens/moneyPack", 30, 2);
        Engine.Run(1);
        Assert.Equal(500, _GameManager.currentLevelMoney);
        // With x2 active the next pack pays 50 × 5 × 2 × 2 = 1000, for 1500 in all.
        Game.Place("itens/PowerUp_2x", 30, 2);
        Game.Place("itens/moneyPack", 45, 2);
        Engine.Run(1.5f);
        Assert.Equal(1500, _GameManager.currentLevelMoney);
    }

    /// <summary>The most traffic alive at once while four sections ahead of the player are passed;
    /// everyFrame runs on each frame.</summary>
    static int MostTraffic(float distance, Action everyFrame = null)
    {
        // Unlike Game.Drive, the Generate trigger stays on here, and the 30-second nitro keeps the
        // car moving through the sections.
        Game.Start("_game", () =>
        {
            _GameManager.TUTORIAL = false;
            _GameManager.NITRO_TIME_MAX = 30;
            _GameManager.NITRO_TIMES = 1;
        });
        Engine.Run(1);
        Game.Press("up", 0.1f);
        // The player is moved distance further along z, kept in lane x 2 at road height, which
        // sets the stretch of road where the sections are met.
        Game.Player.position = new Vector3(2, 0.1f, distance + Game.Player.position.z);
        // Four sections of length 248 are laid end to end starting 100 ahead, at 100, 348, 596 and
        // 844.
        for (int k = 0; k < 4; k++) Game.Place("Levels/A_248", 100 + 248 * k, 0);
        int most = 0;
        // VEHICLES_AVAILABLE is never below 0, so the condition never holds and Until runs the
        // full 12 seconds. On each frame everyFrame runs first, then the highest count so far is
        // kept.
        Game.Until(() => { everyFrame?.Invoke(); return (most = Math.Max(most, _GameManager.VEHICLES_AVAILABLE)) < 0; }, 12);
        return most;
    }

    [Fact]
    public void Traffic_grows_with_the_distance_and_a_marker_spawns_one_vehicle_not_two_stacked()
    {
        // Near the start, the most vehicles alive at once is between 1 and 4.
        Assert.InRange(MostTraffic(0), 1, 4);
        // 30000 further on, more than four are alive at once, and on every frame no two vehicles
        // share a position, so a marker never spawns a second vehicle on top of the first.
        Assert.True(MostTraffic(30000, () =>
        {
            var vehicles = GameObject.FindGameObjectsWithTag("Vehicle");
            for (int i = 0; i < vehicles.Length; i++)
                for (int j = i + 1; j < vehicles.Length; j++)
                    Assert.NotEqual(vehicles[i].transform.position, vehicles[j].transform.position);
        }) > 4);
    }
}
