/*
 * Places the player with Near, turns the view with Look, and checks how seen objects react: HUD
 * power, sighting counters, the credits load, and scripted follow-ups. Look sets yaw 0 to face +z
 * toward the objects, or 180 to face away, then runs one frame so sightings update before the
 * asserts. Extra watched objects sit at z 15, three metres ahead of the player at z 12, spread
 * along x so they are all in view together. Several checks count sightings, so the order of Look
 * calls matters in each test.
 */
using UnityEngine;
using Xunit;

/// <summary>Objects that feed the HUD while seen, and the scripts that react to sightings.</summary>
public class WatchTests : Scene
{
    /// <summary>The rig with the player five metres short of the watched object, facing it.</summary>
    static Level Near()
    {
        Level level = Level.Build();
        level.player.transform.position = new Vector3(0, 1, 12);
        return level;
    }

    static void Look(Level level, bool at)
    {
        level.player.transform.rotation = Quaternion.Euler(0, at ? 0 : 180, 0);
        Engine.Frame();
    }

    static ConscObject Watched(Vector3 position, ConscObject.typE type = ConscObject.typE.NOTHING)
    {
        ConscObject watched = Make("watched", position).AddComponent<ConscObject>();
        watched.type = type;
        return watched;
    }

    [Fact]
    public void ASeenBadObjectFeedsTheHudUntilTheViewTurnsOrAWallStandsBetween()
    {
        Level level = Near();
        Engine.Frame();
        // One frame is enough for the sighting: see is set, badPower reads 2 and seeCounter reads
        // 1.
        Assert.True(level.seen.see);
        Assert.Equal(2, level.round.badPower);
        Assert.Equal(1, level.seen.seeCounter);

        Look(level, false);
        Assert.False(level.seen.see);
        Assert.Equal(0, level.round.badPower);
        // Turning away must clear see and badPower and record the sighting in seenCounter.
        Assert.Equal(1, level.seen.seenCounter);

        // The 4 by 4 wall at z 15 stands between the player at z 12 and the object ahead, so
        // facing it again must not count as seen.
        Make("wall", new Vector3(0, 1.5f, 15)).AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.2f);
        Look(level, true);
        Assert.False(level.seen.see);
        Assert.Equal(0, level.round.badPower);
    }

    [Fact]
    public void SeeingTheExitDoorsFadesToWhiteAndLoadsTheCredits()
    {
        Level level = Near();
        Camera view = level.mainCamera.camera;
        level.watched.AddComponent<exitDoors>();
        Engine.Frame();
        // Seeing the exit doors must set FINISH and disable the seeing script at once. The credits
        // room must then load 1.7 to 1.85 seconds later, with the camera background blue near 1.
        Assert.True(ConscLevel.FINISH);
        Assert.False(level.seen.enabled);
        float seen = Time.time;
        while (Application.loadedLevelName != "CreditsRoom" && Time.time < 4) Engine.Frame();
        Assert.InRange(Time.time - seen, 1.7f, 1.85f);
        Assert.InRange(view.backgroundColor.b, 0.99f, 1);
    }

    [Fact]
    public void TheBigClockTurnsHostileOnItsFourthSighting()
    {
        Level level = Near();
        GameObject clock = Make("clock", new Vector3(0, 3, 14.5f));
        bigClockObject big = clock.AddComponent<bigClockObject>();
        big.sound = Level.Clip("tick");
        big.sound2 = Level.Clip("alarm");
        big.pend = clock.AddComponent<pendulumMoves>();
        big.componentBone = clock.AddComponent<Rotator>();
        big.comps = new Behaviour[] { clock.AddComponent<Flicker>() };
        big.alrmSounder = clock.AddComponent<alarmSound>();
        big.alrmSounder.target = clock;
        big.alrmSounder.sounds = new[] { big.sound };
        clock.AddComponent<Light>();
        big.componentBone.enabled = big.comps[0].enabled = false;
        bigClockObject quiet = Make("quiet", clock.transform.position).AddComponent<bigClockObject>();
        // A life of 0.01 is expected to run out during the first sightings, so this second clock
        // ends up disabled.
        quiet.life = 0.01f;

        // Three full sightings must leave the big clock at count 3 and still NOTHING; the fourth
        // must turn it BAD.
        for (int i = 0; i < 3; i++) { Look(level, true); Look(level, false); }
        Assert.Equal(3, big.seenCounter);
        Assert.False(quiet.enabled);
        Assert.Equal(bigClockObject.typE.NOTHING, big.type);
        Look(level, true);
        Assert.Equal(bigClockObject.typE.BAD, big.type);
        // On turning BAD, seeDistance must become 16, the pendulum range 0.5 and the alarm
        // interval 1.45. The audio must switch to sound2, the idle behaviours must wake, and
        // badPower must read 1.
        Assert.Equal(16, big.seeDistance);
        Assert.Equal(0.5f, big.pend.range);
        Assert.True(big.componentBone.enabled && big.comps[0].enabled);
        Assert.Equal(1.45f, big.alrmSounder.timerTo);
        Assert.Same(big.sound2, big.audioSource.clip);
        Assert.Equal(1, level.round.badPower);
    }

    [Fact]
    public void AfterSeeActionsFireOnTheirSighting()
    {
        Level level = Near();
        ConscObject plain = Watched(new Vector3(-1, 1.8f, 15));
        // The default action with seens 1 waits for the first sighting to end. The object stays
        // enabled while watched; once the view turns, it must be disabled, shrunk to seeDistance
        // 0.1 and given mat.
        afterSeeAction stop = plain.gameObject.AddComponent<afterSeeAction>();
        stop.seens = 1;
        stop.target = plain.gameObject;
        stop.gameObject.AddComponent<Renderer>();
        stop.mat = new Material();
        ConscObject rooted = Watched(new Vector3(0, 1.8f, 15));
        afterSeeAction roots = rooted.gameObject.AddComponent<afterSeeAction>();
        // WHEN actions fire during the sighting itself. Type 1 must make the object BAD at
        // seeDistance 14 and turn the child root away from identity, while type 4 must enable the
        // listed behaviours.
        roots.typ = afterSeeAction.typE.WHEN;
        roots.seens = 1;
        roots.type = 1;
        GameObject root = Level.Make("root", rooted.gameObject, Vector3.zero);
        root.AddComponent<rootMoves>().enabled = false;
        ConscObject waking = Watched(new Vector3(1, 1.8f, 15));
        afterSeeAction wake = waking.gameObject.AddComponent<afterSeeAction>();
        wake.typ = afterSeeAction.typE.WHEN;
        wake.seens = 1;
        wake.type = 4;
        wake.beh = new Behaviour[] { waking.gameObject.AddComponent<Rotator>() };
        wake.beh[0].enabled = false;

        Frames(10);
        Assert.True(plain.enabled);
        Assert.Equal(14, rooted.seeDistance);
        Assert.Equal(ConscObject.typE.BAD, rooted.type);
        Assert.NotEqual(Quaternion.identity, root.transform.localRotation);
        Assert.True(wake.beh[0].enabled);

        Look(level, false);
        Assert.False(plain.enabled);
        Assert.Equal(0.1f, plain.seeDistance);
        Assert.Same(stop.mat, plain.renderer.material);
    }

    [Fact]
    public void SteerTimersRocksAndBooksReactToSightings()
    {
        Level level = Near();
        ConscObject rock = Watched(new Vector3(-1, 1.8f, 15));
        rock.gameObject.AddComponent<rockRoundsMoves>();
        afterSteerAction steer = rock.gameObject.AddComponent<afterSteerAction>();
        steer.controll = rock;
        // A timer of 0.5 must not have elapsed by frame 21 but must have by frame 41, when the
        // Rotator is enabled and the steer script removed.
        steer.timer = 0.5f;
        steer.actionsToActivate = new Behaviour[] { rock.gameObject.AddComponent<Rotator>() };
        steer.actionsToActivate[0].enabled = false;
        ConscObject book = Watched(new Vector3(1, 1.8f, 15), ConscObject.typE.GOOD);
        book.sound = Level.Clip("page");
        book.life = 0.2f;
        bookAfterRead read = book.gameObject.AddComponent<bookAfterRead>();
        read.page1 = Make("page1", Vector3.zero);
        read.page2 = Make("page2", Vector3.zero);
        read.page1.AddComponent<Renderer>();
        read.page2.AddComponent<Renderer>();
        read.pagesD = new[] { new Material(), new Material() };

        Engine.Frame();
        // The rock must jump on its first sighting, then hold still while watched. It moves again
        // only after a fresh sighting.
        Vector3 moved = rock.transform.position;
        Assert.NotEqual(new Vector3(-1, 1.8f, 15), moved);
        Frames(20);
        Assert.Equal(moved, rock.transform.position);
        Assert.False(steer.actionsToActivate[0].enabled);
        // After 21 frames, the GOOD book with life 0.2 is expected to have turned BAD at power
        // 0.4, with infinite life and a page material taken from pagesD.
        Assert.Equal(ConscObject.typE.BAD, book.type);
        Assert.Equal(0.4f, book.power);
        Assert.Equal(Mathf.Infinity, book.life);
        Assert.Contains(read.page1.renderer.material, read.pagesD);

        Frames(20);
        Assert.True(steer.actionsToActivate[0].enabled);
        Assert.False(steer);
        Look(level, false);
        Look(level, true);
        Assert.NotEqual(moved, rock.transform.position);
    }

    [Fact]
    public void ShadowsCrouchingMonksAndHorizontalWatchersFollowThePlayer()
    {
        Level level = Near();
        ConscObject shadow = Watched(new Vector3(0, 1.8f, 20), ConscObject.typE.BAD);
        shadowSimpleAI ai = shadow.gameObject.AddComponent<shadowSimpleAI>();
        ai.an = shadow.gameObject.AddComponent<Animator>();
        ConscObject monkSeen = Watched(new Vector3(-1, 1.8f, 15));
        triggerCrouchMonk monk = monkSeen.gameObject.AddComponent<triggerCrouchMonk>();
        monk.consc = monkSeen;
        monk.an = monk.gameObject.AddComponent<Animator>();
        monk.rend = monk.gameObject.AddComponent<Renderer>();
        monk.disap = monk.gameObject.AddComponent<toDisappear>();
        monk.disap.enabled = false;
        ConscObjectHor hor = Make("hor", new Vector3(1, 1.8f, 17)).AddComponent<ConscObjectHor>();
        hor.type = ConscObjectHor.typE.GOOD;
        // The veil sits on the sight line from the player at (0, 1, 12) to hor at (1, 1.8, 17).
        // Three fifths of the way along, at z 15, that line passes x 0.6 and y 1.48. The ignoreRay
        // tag is expected to keep the veil from blocking the view.
        Make("veil", new Vector3(0.6f, 1.5f, 15), "ignoreRay").AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);

        Engine.Frame();
        Assert.Equal(0, monk.rend.material.color.a);
        // hor must report seen only on the second frame, adding 1 to goodPower.
        Assert.False(hor.see);
        Engine.Frame();
        Assert.True(hor.see);
        Assert.Equal(1, level.round.goodPower);
        Look(level, false);
        Assert.False(hor.see);
        // Counting the first view, these turns give the monk its third sighting. After it,
        // toDisappear must be running and the animator State must be 3.
        Look(level, true);
        Look(level, false);
        Look(level, true);
        Frames(2);
        Assert.True(monk.disap.enabled);
        Assert.Equal(3, monk.an.GetInteger("State"));

        while (ai.an.GetInteger("State") != 2 && Time.time < 3) Engine.Frame();
        // The shadow must reach animator State 2 between 1.5 and 1.7 seconds. Within 8 more frames
        // it must be under 3 metres from the player with power 10.
        Assert.InRange(Time.time, 1.5f, 1.7f);
        Frames(8);
        Assert.True(shadow.distanceToPlayer < 3);
        Assert.Equal(10, shadow.power);
    }
}
