/*
 * Tests the player inside a built level: the reset and fade at the start of a level, captions,
 * speed keys, movement sounds, mouse look, consciousness driven by good, bad and light power, and
 * death followed by respawn at the checkpoint. Consciousness is read through level.consc and death
 * through the static ConscLevel.DEAD. The waiting loops stop at a Time.time limit, so an event
 * that never happens fails an assertion instead of running forever.
 */
using UnityEngine;
using Xunit;

/// <summary>The level's start and captions, walking and looking, consciousness.</summary>
public class PlayerTests : Scene
{
    /// <summary>
    /// Sets the key and runs one frame, so each press and each release is handled in its own frame.
    /// </summary>
    static void Press(KeyCode key, bool held)
    {
        Input.SetKey(key, held);
        Engine.Frame();
    }

    [Fact]
    public void TheLevelStartsClearFadesInFromWhiteAndShowsCaptions()
    {
        // Building the level clears the events, keys, progress, deaths and statues set beforehand.
        // Consciousness set to 50 is back near 10 after one frame, while the background's green
        // and the fog density start near 1.
        globals.events[5] = 3;
        globals.keys[2] = 1;
        globals.progr = globals.deads = globals.statues = 2;
        Level level = Level.Build();
        level.consc.consc = 50;
        Engine.Frame();
        Assert.Equal(new int[20], globals.events);
        Assert.Equal(new int[20], globals.keys);
        Assert.Equal(0, globals.progr + globals.deads + globals.statues);
        Assert.Same(level.hud.GetComponent<AudioSource>(), globals.audioSource);
        Assert.InRange(level.consc.consc, 10, 10.1f);
        Assert.InRange(level.mainCamera.camera.backgroundColor.g, 0.9f, 1);
        Assert.InRange(RenderSettings.fogDensity, 0.9f, 1);

        // A text with see set to 1 appears as the caption at nearly full alpha after 30 frames. It
        // is hidden 150 frames later, by which time green and fog have reached 0 and 0.05.
        pickTextControll.text = "Hello";
        pickTextControll.see = 1;
        Frames(30);
        Assert.True(level.caption.enabled);
        Assert.Equal("Hello", level.caption.text);
        Assert.InRange(level.caption.color.a, 0.9f, 1);

        Frames(150);
        Assert.False(level.caption.enabled);
        Assert.Equal(0, level.mainCamera.camera.backgroundColor.g);
        Assert.Equal(0.05f, RenderSettings.fogDensity);
    }

    [Fact]
    public void ShiftAltCrouchAndADoubleTapSetTheSpeed()
    {
        Level level = Level.Build();
        Input.SetAxis("Vertical", 1);
        Engine.Frame();
        CharacterMotorC.CharacterMotorMovement movement = level.motor.movement;
        float start = movement.maxForwardSpeed;
        // Holding LeftShift sets the max forward speed to 11 and LeftAlt sets it to 2.5; each is
        // restored on release.
        Press(KeyCode.LeftShift, true);
        Assert.Equal(11, movement.maxForwardSpeed, 4);
        Press(KeyCode.LeftShift, false);
        Assert.Equal(start, movement.maxForwardSpeed);
        Press(KeyCode.LeftAlt, true);
        Assert.Equal(2.5f, movement.maxForwardSpeed);
        Press(KeyCode.LeftAlt, false);
        Assert.Equal(start, movement.maxForwardSpeed);

        CharacterController body = level.player.GetComponent<CharacterController>();
        // Crouching with C lowers the controller height to 1.7, sets the animator State to 1 and
        // uses crouchSpeed, which LeftAlt does not change. Standing up restores a height of 2,
        // State 0 and the start speed.
        Press(KeyCode.C, true);
        Assert.Equal(1.7f, body.height, 4);
        Assert.Equal(1, level.controll.myAnimator.GetInteger("State"));
        Assert.Equal(level.controll.crouchSpeed, movement.maxForwardSpeed);
        Press(KeyCode.LeftAlt, true);
        Press(KeyCode.LeftAlt, false);
        Assert.Equal(level.controll.crouchSpeed, movement.maxForwardSpeed);
        Press(KeyCode.C, false);
        Assert.Equal(2, body.height);
        Assert.Equal(0, level.controll.myAnimator.GetInteger("State"));
        Assert.Equal(start, movement.maxForwardSpeed);

        // A W tap followed by another tap 30 frames later keeps the start speed, but a press right
        // after that second tap gives 11. Releasing the Vertical axis restores the start speed.
        Press(KeyCode.W, true);
        Press(KeyCode.W, false);
        Assert.Equal(start, movement.maxForwardSpeed);
        Frames(30);
        Press(KeyCode.W, true);
        Press(KeyCode.W, false);
        Assert.Equal(start, movement.maxForwardSpeed);
        Press(KeyCode.W, true);
        Assert.Equal(11, movement.maxForwardSpeed, 4);
        Input.SetAxis("Vertical", 0);
        Engine.Frame();
        Assert.Equal(start, movement.maxForwardSpeed);
    }

    [Fact]
    public void JumpsLandingsAndStepsPlayTheirSounds()
    {
        Level level = Level.Build();
        AudioSource voice = level.player.GetComponent<AudioSource>();
        Frames(5);
        // Standing still, a Step message plays nothing. A jump plays jump0 or jump1 and lifts the
        // player above 1.1, landing plays land0 or land1, and Step while walking plays step0 or
        // step1.
        level.player.SendMessage("Step");
        Assert.False(voice.isPlaying);

        Input.SetAxis("Jump", 1);
        Engine.Frame();
        Input.SetAxis("Jump", 0);
        Assert.Contains(voice.clip.name, new[] { "jump0", "jump1" });
        Assert.True(voice.isPlaying);
        Frames(3);
        Assert.True(level.player.transform.position.y > 1.1f);
        while (level.player.transform.position.y > 1 && Time.time < 3) Engine.Frame();
        Engine.Frame();
        Assert.Contains(voice.clip.name, new[] { "land0", "land1" });

        Input.SetAxis("Vertical", 1);
        Frames(5);
        level.player.SendMessage("Step");
        Assert.Contains(voice.clip.name, new[] { "step0", "step1" });
    }

    [Fact]
    public void MouseLookTurnsByTheSensitivityAndPitchesWithinSixtyDegrees()
    {
        Level level = Level.Build();
        // At sensitivity 7, Mouse X 1 turns the player 7 degrees per frame, 21 after three. Mouse
        // Y 3 would pitch 63 but stops at 60, which reads as 300 in Euler angles.
        globals.sensitivity = 7;
        Input.SetAxis("Mouse X", 1);
        Input.SetAxis("Mouse Y", 3);
        Frames(3);
        Assert.Equal(21, level.player.transform.eulerAngles.y, 3);
        Assert.Equal(360 - 60, level.mainCamera.transform.localEulerAngles.x, 3);

        // The smooth look turns 15/6 = 2.5 degrees on its first frame at Mouse Y 1, which reads as
        // 357.5.
        SmoothMouseLook smooth = Make("head", Vector3.zero).AddComponent<SmoothMouseLook>();
        smooth.axes = SmoothMouseLook.RotationAxes.MouseY;
        Input.SetAxis("Mouse Y", 1);
        Engine.Frame();
        Assert.Equal(360 - 15f / 6, smooth.transform.localEulerAngles.x, 3);
    }

    /// <summary>
    /// Counts OnPlayerRespawn messages, so the test can check that the respawn reaches other
    /// objects exactly once.
    /// </summary>
    class Respawns : MonoBehaviour
    {
        public int count;
        void OnPlayerRespawn() { count++; }
    }

    [Fact]
    public void ABadPowerBlacksThePlayerOutAndRespawnsAtTheCheckpoint()
    {
        Level level = Level.Build();
        Respawns respawns = Make("listener", Vector3.zero).AddComponent<Respawns>();
        // With the fader off and the player moved forward, round action is -1 after 60 frames,
        // consciousness sits between 20 and 30, and the field of view has widened past 62.
        level.consc.fader = false;
        level.player.transform.position = new Vector3(0, 1, 12);
        Frames(60);
        Assert.Equal(-1, level.round.action);
        Assert.InRange(level.consc.consc, 20, 30);
        Assert.True(level.mainCamera.camera.fieldOfView > 62);

        while (!ConscLevel.DEAD && Time.time < 7) Engine.Frame();
        // At blackout, consciousness is 100 to 102. The respawn comes 1.7 to 1.85 seconds later at
        // the checkpoint, with consciousness at 20, a warning caption, one respawn message and
        // DEAD cleared.
        Assert.InRange(level.consc.consc, 100, 102);
        float blackout = Time.time;
        while (globals.deads == 0 && Time.time < 8) Engine.Frame();
        Assert.InRange(Time.time - blackout, 1.7f, 1.85f);
        Assert.Equal(level.checkpoint.transform.position, level.player.transform.position);
        Assert.Equal(20, level.consc.consc);
        Assert.Equal("Don't lose consciousness!", pickTextControll.text);
        Assert.Equal(1, respawns.count);
        Assert.False(ConscLevel.DEAD);
    }

    [Fact]
    public void GoodPowerLowersConsciousnessAndBalancedPowersRaiseItSlowly()
    {
        Level level = Level.Build();
        Engine.Frame();
        level.consc.consc = 50;
        // A good power of 1 gives action 1 and takes consciousness from 50 to about 48 in 60
        // frames. With both powers at 0, action is 0 and consciousness only rises to about 48.3.
        level.round.goodPower = 1;
        Frames(60);
        Assert.Equal(1, level.round.action);
        Assert.InRange(level.consc.consc, 47.9f, 48.1f);

        level.round.goodPower = 0;
        Frames(60);
        Assert.Equal(0, level.round.action);
        Assert.InRange(level.consc.consc, 48.2f, 48.4f);
    }

    [Fact]
    public void FallingBelowHellKills()
    {
        Level level = Level.Build();
        Engine.Frame();
        // Without the floor, the player falls below hell, which sets DEAD and later leads to a
        // respawn at the checkpoint.
        level.floor.SetActive(false);
        while (!ConscLevel.DEAD && Time.time < 4) Engine.Frame();
        Assert.True(level.player.transform.position.y < level.hell.transform.position.y);
        while (globals.deads == 0 && Time.time < 5) Engine.Frame();
        Assert.Equal(level.checkpoint.transform.position, level.player.transform.position);
    }

    [Fact]
    public void EnemiesLightPowerTheCameraChildAndDisturbanceFollowTheLevel()
    {
        Level level = Level.Build();
        // Walking forward for 30 frames into a trigger with power 0.5: enemies are switched on,
        // adrenaline is set, the main light loses its green and blue, and lightPower is 0.5. The
        // camera child copies the main camera's field of view, and the disturbed object shrinks
        // slightly below scale 1.
        Make("enemies", Vector3.zero).AddComponent<switchEnemies>();
        GameObject zone = Make("zone", new Vector3(0, 1, 3));
        zone.AddComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<lightPowerTrigger>().power = 0.5f;
        cameraChild child = Make("child", Vector3.zero).AddComponent<cameraChild>();
        child.gameObject.AddComponent<Camera>();
        Disturbution shaken = Make("shaken", Vector3.zero).AddComponent<Disturbution>();
        shaken.frequency = 10;
        Input.SetAxis("Vertical", 1);
        float smallest = 1;
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
            smallest = Mathf.Min(smallest, shaken.transform.localScale.x);
        }
        Assert.True(globals.adrenaline);
        Assert.True(level.consc.enemies);
        Assert.InRange(level.mainLight.light.color.g + level.mainLight.light.color.b, 0, 0.01f);
        Assert.Equal(0.5f, level.round.lightPower);
        Assert.Equal(level.mainCamera.camera.fieldOfView, child.camera.fieldOfView);
        Assert.InRange(smallest, 0.9f, 0.999f);

        // Thirty frames later, lightPower is back to 0.
        Frames(30);
        Assert.Equal(0, level.round.lightPower);
    }
}
