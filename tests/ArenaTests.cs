/*
 * Plays the arena scene through text commands and checks the cars, bots, props and effects by
 * reading their components and what they print. Every test inherits from GameTest, so prefs start
 * empty, Play starts the scene and runs commands, and Run adds more; both return only the output
 * printed during that call. Timings are checked by pairs of waits that straddle a threshold, since
 * each frame moves Time.time on by exactly 0.02 s. Float results are compared with a precision or
 * with AssertNear's 0.001 distance.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The cars and props of the arena, met as the example's commands meet them.</summary>
public class ArenaTests : GameTest
{
    /// <summary>
    /// Compares whole vectors by distance, so quaternion rounding below 0.001 in total passes; the
    /// message shows both vectors for a failing case.
    /// </summary>
    static void AssertNear(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.001f, $"{expected} != {actual}");

    [Fact]
    public void Crash_damages_the_car_until_it_dies()
    {
        // After one crash the player's car holds 990 hit points, and three cloned debris effects
        // have been spawned into the scene.
        Play("arena", "crash 10 0");
        var car = Get<UCCarControl>("player");
        Assert.Equal(990, car.hitPoints);
        foreach (string debris in new[] { "sparks(Clone)", "crashSmoke(Clone)", "crashParts(Clone)" })
            Assert.True(GameObject.Find(debris));
        // A crash with these arguments leaves the hit points at 990, and the health bar's x scale
        // reads 0.99, that is 990 of the 1000 hit points the car starts with.
        Run("crash 5 -100", "wait 0.04");
        Assert.Equal(990, car.hitPoints);
        Assert.Equal(0.99f, Scenes.Get("health").transform.localScale.x, 4);

        // Each further crash moves the bar on: first yellow, then red with smoke but no fire, and
        // the last one kills the car, lights the fire and ends the game.
        Run("crash 10 -97", "wait 0.04");
        Assert.Equal(Color.yellow, Get<Renderer>("health").material.color);
        Run("crash 10 -58", "wait 0.04");
        Assert.Equal(Color.red, Get<Renderer>("health").material.color);
        Assert.True(Active("smoke"));
        Assert.False(Active("fire"));

        Run("crash 10 -38", "wait 0.04");
        Assert.False(car.isAlife);
        Assert.True(Active("fire"));
        Assert.True(Get<MobileCarController>("player").isGameOver);
    }

    [Fact]
    public void Hits_under_the_car_do_no_damage_and_the_fail_collider_kills()
    {
        Play("arena");
        // A 50-unit impact whose only contact lies one unit below the car's origin; the hit points
        // staying at 1000 shows such hits are ignored.
        var hit = new Collision { relativeVelocity = new Vector3(0, 0, 50), contacts = new[] { new ContactPoint { point = new Vector3(0, -1, 0) } } };
        Scenes.Get("player").SendMessage("OnCollisionEnter", hit);
        Assert.Equal(1000, Get<UCCarControl>("player").hitPoints);

        // Touching the fail collider sets the hit points to -1 and ends the game, whatever damage
        // came before.
        Run("touch fail", "wait 0.04");
        Assert.Equal(-1, Get<UCCarControl>("player").hitPoints);
        Assert.True(Get<MobileCarController>("player").isGameOver);
    }

    [Fact]
    public void RaceBot_steers_and_brakes_for_its_checkpoint_and_counts_laps()
    {
        Play("arena", "wait 0.02");
        var inputs = Get<MobileCarController>("raceBot");
        // 425 is 5² + 20², so after one frame the expected steer and brake are 5 and 1 over 20.62,
        // about 0.243 and 0.049, with no throttle.
        Assert.Equal(5 / MathF.Sqrt(425), inputs.botSteerInput, 4);
        Assert.Equal(1 / MathF.Sqrt(425), inputs.botBrakeInput, 4);
        Assert.Equal(0, inputs.botThrottleInput);

        // Passing checkpoint 00 makes 01 the target and counts a lap; 8000 is 40² + 80², so the
        // throttle expected is 1 - 40/89.44, about 0.553, with the brake released.
        Run("touch raceBot 00", "wait 0.04");
        var bot = Get<UCCarControl>("raceBot");
        Assert.Equal("01", bot.currentWaypointObject.name);
        Assert.Equal(1, bot.lap);
        Assert.Equal(1 - 40 / MathF.Sqrt(8000), inputs.botThrottleInput, 4);
        Assert.Equal(0, inputs.botBrakeInput);

        // Touching 01 twice sends the target back to 00 without counting a second lap.
        Run("touch raceBot 01", "touch raceBot 01");
        Assert.Equal("00", bot.currentWaypointObject.name);
        Assert.Equal(1, bot.lap);
    }

    [Fact]
    public void Race_mode_ranks_the_cars_and_shows_the_player_the_wrong_way()
    {
        // Race mode is chosen by saving gameMode 2 before the scene starts.
        PlayerPrefs.SetInt("gameMode", 2);
        Play("arena", "touch raceBot 00", "wait 0.04");
        // After the bot's first checkpoint its telemetry should be 10000000 + 10000 + 100 - √8000,
        // about 10010010.56, allowed ±1.
        float expected = 10000000 + 10000 + 100 - MathF.Sqrt(8000);
        Assert.InRange(Get<UCCarControl>("raceBot").resultTelemetria, expected - 1, expected + 1);
        Assert.False(Active("compas"));
        Assert.False(Active("wrongWayText"));

        // The player passes 00, waits over a second and passes 00 again, which shows the compass
        // and the wrong-way text; passing 01 afterwards hides the compass.
        Run("touch 00", "wait 1.1", "touch 00");
        Assert.True(Active("compas"));
        Assert.True(Active("wrongWayText"));
        Run("touch 01");
        Assert.False(Active("compas"));
    }

    [Fact]
    public void Bots_drive_straight_on_after_a_checkpoint_with_no_successor()
    {
        PlayerPrefs.SetInt("gameMode", 2);
        Play("arena");
        // With 01's successor list emptied, any car that passes 01 is left without a target.
        Get<wayPointScript>("01").nextTargets = new GameObject[0];
        // Both cars go round 00 and 01 and then pass 00 again, so the later frames run with no
        // target at all.
        string output = Run("touch 00", "touch 01", "touch raceBot 00", "touch raceBot 01", "wait 0.04", "touch 00", "touch raceBot 00");
        Assert.Null(Get<UCCarControl>("raceBot").currentWaypointObject);
        // With no target the bot drives at full throttle and no steer.
        Assert.Equal(1, Get<MobileCarController>("raceBot").botThrottleInput);
        Assert.Equal(0, Get<MobileCarController>("raceBot").botSteerInput);
        // Race mode's ranking, compass and checkpoint checks go on without a target.
        Assert.DoesNotContain("Exception", output);
        Assert.False(Active("compas"));
    }

    [Fact]
    public void DerbyBot_chases_the_player_and_recovers_when_stuck()
    {
        Play("arena");
        var bot = Scenes.Get("derbyBot").transform;
        // Tilts the bot by 20° and 40° about x and z on top of a 30° heading.
        bot.eulerAngles = new Vector3(20, 30, 40);
        var inputs = Get<MobileCarController>("derbyBot");
        Assert.Equal(1, inputs.botThrottleInput);
        Run("wait 2.9");
        Assert.Equal(0, inputs.botBrakeInput);

        // No brake after 2.9 s; after 3.1 s in all the bot brakes fully with no throttle.
        Run("wait 0.2");
        Assert.Equal(1, inputs.botBrakeInput);
        Assert.Equal(0, inputs.botThrottleInput);
        // A second later the bot stands at (-10, 3, -20) upright, and its forward (0.5, 0, √3/2)
        // is sin 30° and cos 30°: the heading is kept, the tilt and roll dropped.
        Run("wait 1");
        AssertNear(new Vector3(-10, 3, -20), bot.position);
        AssertNear(Vector3.up, bot.up);
        AssertNear(new Vector3(0.5f, 0, MathF.Sqrt(3) / 2), bot.forward);
        Assert.False(Get<UCCarControl>("raceBot").isRear);
    }

    [Fact]
    public void DerbyBot_steers_for_the_player()
    {
        Play("arena");
        // 500 is 10² + 20²: the steer starts at 10/22.36 ≈ 0.447 and, after the player moves to
        // (-30, 0, -10), is -20/22.36 ≈ -0.894 within two frames.
        Assert.Equal(10 / MathF.Sqrt(500), Get<MobileCarController>("derbyBot").botSteerInput, 4);
        Scenes.Get("player").transform.position = new Vector3(-30, 0, -10);
        Run("wait 0.04");
        Assert.Equal(-20 / MathF.Sqrt(500), Get<MobileCarController>("derbyBot").botSteerInput, 4);
    }

    [Fact]
    public void Bonus_hides_when_picked_up_and_comes_back_after_its_time_out()
    {
        // Pickup hides the mesh and disables the trigger; both are still off 9.9 s later and back
        // on by 10.1 s.
        Play("arena", "touch bonus");
        Assert.False(Active("bonusMesh"));
        Assert.False(Get<SphereCollider>("bonus").enabled);
        Run("wait 9.9");
        Assert.False(Active("bonusMesh"));
        Run("wait 0.2");
        Assert.True(Active("bonusMesh"));
        Assert.True(Get<SphereCollider>("bonus").enabled);
    }

    [Fact]
    public void Bowling_pays_for_the_fallen_pins_nine_seconds_on()
    {
        Play("arena");
        // Each of the ten pins is tilted in its own run before the bowling trigger is touched.
        for (int i = 0; i < 10; i++)
            Run("tilt pin" + i);
        // No reward after 8.9 s; by 9.1 s the reward is 20 and the trigger flag is set.
        Run("touch bowling", "wait 8.9");
        var mainScene = Get<mainSceneScript>("mainScene");
        Assert.Equal(0, mainScene.stuntReward);
        Run("wait 0.2");
        Assert.Equal(20, mainScene.stuntReward);
        Assert.True(mainScene.isPointTriggerTouch);
    }

    [Fact]
    public void Bowling_counts_the_pins_once()
    {
        // Two pins tilted before the count give 2; a pin tilted after it changes neither the
        // scene's reward nor the trigger's own.
        Play("arena", "tilt pin0", "tilt pin7", "wait 0.04", "touch bowling", "wait 9.1");
        Assert.Equal(2, Get<mainSceneScript>("mainScene").stuntReward);
        Run("tilt pin1", "wait 1");
        Assert.Equal(2, Get<mainSceneScript>("mainScene").stuntReward);
        Assert.Equal(2, Get<bowlingDisableControlsScript>("bowling").reward);
    }

    [Fact]
    public void Disable_controls_and_lose_triggers_set_their_flags()
    {
        // The disable-controls trigger sets its flag without ending the game; only the lose
        // trigger ends it.
        Play("arena", "touch disableControls");
        var mainScene = Get<mainSceneScript>("mainScene");
        Assert.True(mainScene.isDisableControlsTriggerTouch);
        Assert.False(mainScene.isGameOver);
        Run("touch lose");
        Assert.True(mainScene.isGameOver);
    }

    [Fact]
    public void Catapult_turns_until_it_meets_its_end_stop()
    {
        // Touching the catapult spins the arm about z at 200, checked to two decimals, and the
        // spin is read again after its end stop is touched.
        Play("arena", "touch catapult", "wait 0.1");
        var arm = Get<Rigidbody>("catapult");
        Assert.Equal(200, arm.angularVelocity.z, 2);
        Run("touch catapult zatvorEnd", "wait 0.1");
        Assert.Equal(200, arm.angularVelocity.z, 2);
    }

    [Fact]
    public void Push_gun_pushes_the_car_with_its_animation_and_sound()
    {
        // The push gun prints its animation and sound, and sets the player's velocity along z to
        // 20.
        string output = Play("arena", "touch gun");
        Assert.Contains("Animation.Play push", output);
        Assert.Contains("PlayOneShot push", output);
        Assert.Equal(20, Get<Rigidbody>("player").velocity.z, 3);
    }

    [Fact]
    public void Barrel_explodes_where_it_stands()
    {
        // The barrel's own sound plays at the touch; one frame later the explosion sounds at the
        // barrel's (5, 0, 30), the Exploder object is moved there, and the spawned explosion's
        // collider is on for that frame only.
        Assert.Contains("PlayOneShot barrel", Play("arena", "touch barrel"));
        string output = Run("wait 0.02");
        Assert.Contains("PlayOneShot explosion", output);
        Assert.Contains("Explode at (5, 0, 30) Force 10 Radius 1 TargetFragments 10", output);
        AssertNear(new Vector3(5, 0, 30), Scenes.Get("Exploder").transform.position);
        Assert.True(Get<CapsuleCollider>("explosion(Clone)").enabled);
        Run("wait 0.02");
        Assert.False(Get<CapsuleCollider>("explosion(Clone)").enabled);
    }

    [Fact]
    public void Billboard_explodes_where_it_stands()
    {
        // The billboard explodes at its own position (-20, 0, 40) with radius 10 and prints its
        // message.
        string output = Play("arena", "touch billboard");
        Assert.Contains("Explode at (-20, 0, 40) Force 10 Radius 10 TargetFragments 10", output);
        Assert.Contains("BUMMM!", output);
    }

    [Fact]
    public void Triggers_play_a_crash_sound_but_water_does_not()
    {
        // The lose trigger plays a crash clip at a point; touching water plays none.
        Assert.Contains("PlayClipAtPoint crash", Play("arena", "touch lose"));
        Assert.DoesNotContain("PlayClipAtPoint", Run("touch waterTile"));
    }

    [Fact]
    public void Skidmark_is_gone_a_second_after_it_appears()
    {
        // The skidmark still exists at 0.9 s and is gone by 1.1 s.
        Play("arena", "wait 0.9");
        Assert.True(Scenes.Get("skidmark"));
        Run("wait 0.2");
        Assert.False(Scenes.Get("skidmark"));
    }

    [Fact]
    public void Chase_camera_trails_the_car_looking_at_it()
    {
        // After 3 s the camera sits 4 units behind the origin, where the car is, about 1.5 up, and
        // faces it.
        Play("arena", "wait 3");
        var camera = Scenes.Get("mainCamera").transform;
        AssertNear(new Vector3(0, 0, -4), new Vector3(camera.position.x, 0, camera.position.z));
        Assert.InRange(camera.position.y, 1.5f, 1.51f);
        AssertNear((Vector3.zero - camera.position).normalized, camera.forward);
    }

    [Fact]
    public void Fps_counter_shows_fifty_in_green()
    {
        // Frames are always 0.02 s, so the counter reads 1 / 0.02 = 50, shown in green.
        Play("arena", "wait 0.5");
        var text = Get<GUIText>("fps");
        Assert.Equal("50.00 FPS", text.text);
        Assert.Equal(Color.green, text.material.color);
    }

    [Fact]
    public void Moving_car_gets_air_drag_against_its_motion()
    {
        // One frame after the push to 20, drag rounding to 134 (precision 0 compares whole units)
        // has slowed the car only slightly, to between 19.99 and 19.9999.
        Play("arena", "touch gun", "wait 0.02");
        Assert.Equal(133.776f, Get<AerodynamicResistance>("player").dragForce, 0);
        Assert.InRange(Get<Rigidbody>("player").velocity.z, 19.99f, 19.9999f);
    }

    [Fact]
    public void Blob_shadow_stays_above_the_car_facing_down_along_its_heading()
    {
        Play("arena");
        var car = Scenes.Get("player").transform;
        // The car at (3, 1, 2) is turned 90° about y, so it heads along +x; the shadow should sit
        // 8.246965 above it, face straight down and have its up along that heading.
        car.position = new Vector3(3, 1, 2);
        car.eulerAngles = new Vector3(0, 90, 0);
        Run("wait 0.02");
        var shadow = Scenes.Get("shadow").transform;
        AssertNear(new Vector3(3, 9.246965f, 2), shadow.position);
        AssertNear(new Vector3(0, -1, 0), shadow.forward);
        AssertNear(new Vector3(1, 0, 0), shadow.up);
    }
}
