/*
 * Drives physics props, light scripts and sound scripts through the engine one frame at a time,
 * then checks what they did to bodies, joints, lights and audio sources. Each test builds its
 * objects with the Scene helpers, fills the fields a script reads, runs Frames or Engine.Frame,
 * and asserts on the resulting state. The expected velocities treat a force of 60 as a velocity
 * change of 1, and frame counts stand for elapsed time. Changing either scale shifts most of the
 * numbers here.
 */
using UnityEngine;
using Xunit;

/// <summary>Physics props, and lights and sound.</summary>
public class PropTests : Scene
{
    /// <summary>
    /// Builds a door-like body that is kinematic with gravity off, so it stays in place until a
    /// script frees it. Its frozen Z constraint is what the break checks expect to find cleared to
    /// None.
    /// </summary>
    static GameObject Hinged(string name, Vector3 position)
    {
        GameObject door = Make(name, position);
        door.AddComponent<BoxCollider>();
        door.AddComponent<HingeJoint>();
        Rigidbody rigid = door.AddComponent<Rigidbody>();
        rigid.isKinematic = true;
        rigid.useGravity = false;
        rigid.constraints = RigidbodyConstraints.FreezePositionZ;
        return door;
    }

    [Fact]
    public void ADoorBreaksOnlyUnderHardHitsAndFalls()
    {
        GameObject door = Hinged("door", Vector3.zero);
        breakAbleDoor breakable = door.AddComponent<breakAbleDoor>();
        breakable.durability = 15;
        breakable.particle = Make("splinters", Vector3.zero);
        breakable.audio = Level.Clip("crack");
        // Each stone starts 0.6 behind the door and flies into it along +z. The 30 frames after
        // each throw give that impact time to land before the next one.
        foreach (float speed in new[] { 5f, 10f })
        {
            Body("stone", new Vector3(0, 0, -0.6f), new Vector3(0, 0, speed));
            Frames(30);
        }
        // Starting from 15, the two hits must leave exactly 5 with the joint still present. Any
        // change in how impact speed maps to damage shows up here first.
        Assert.Equal(5, breakable.durability);
        Assert.True(door.hingeJoint);

        // A third hit at speed 10 must finish the door within two frames. The joint and the script
        // are gone, the body is unconstrained and falling, the crack plays, and the splinters
        // object is cloned.
        Body("stone", new Vector3(0, 0, -0.6f), new Vector3(0, 0, 10));
        Frames(2);
        Assert.False(door.hingeJoint || breakable);
        Assert.Equal(RigidbodyConstraints.None, door.rigidbody.constraints);
        Assert.True(door.rigidbody.useGravity);
        Assert.True(door.audio.isPlaying);
        Assert.True(GameObject.Find("splinters(Clone)"));
    }

    [Fact]
    public void PropsPushFallSpawnAndSoundOnHits()
    {
        Rigidbody pushed = Body("pushed", new Vector3(5, 0, 0), Vector3.zero);
        StartForce start = pushed.gameObject.AddComponent<StartForce>();
        // Power 60 along Y is expected to show as a Y velocity near 1 within three frames. The
        // allowed band is 54/60 to 66/60, which is 10 percent either side.
        start.power = 60;
        start.dir = StartForce.axis.Y;
        Rigidbody later = Body("later", new Vector3(10, 0, 0), Vector3.zero);
        addForceAt force = later.gameObject.AddComponent<addForceAt>();
        force.force = new Vector3(0, 0, 60);
        // With timeTo 0.5, the push must not have happened after 3 frames but must have happened
        // after 33. By then Z velocity is 1 to four places and the script has removed itself.
        force.timeTo = 0.5f;
        // The lamp is expected to be cloned at the spot's position (3, 2, 1), not at the spawner's
        // origin.
        addObjectAt spawn = Make("spawner", Vector3.zero).AddComponent<addObjectAt>();
        spawn.objectToCreate = Make("lamp", Vector3.zero);
        spawn.targetPos = Make("spot", new Vector3(3, 2, 1));
        GameObject hinged = Hinged("gate", new Vector3(-5, 0, 0));
        setHingeBreak unhinge = hinged.AddComponent<setHingeBreak>();
        unhinge.audio = Level.Clip("creak");
        // removeKinematic points at the gate's own body. Within three frames the joint and breaker
        // must be gone, the constraints cleared, the creak playing and the body dynamic under
        // gravity.
        hinged.AddComponent<removeKinematic>().rig = hinged.rigidbody;
        Rigidbody floating = Body("floating", new Vector3(-10, 0, 0), Vector3.zero);
        floating.useGravity = true;
        // offGravity targets its own object, and the velocity staying zero shows that gravity was
        // switched off before any could build up.
        floating.gameObject.AddComponent<offGravity>().target = floating.gameObject;
        Make("floor", new Vector3(0, -5, 0)).AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
        // The floor's top is at -4.5 and both boxes are 0.2 tall, so at -4.39 they hang 0.01 above
        // it. The box falling at 5 must play the thud, while the one at 1 stays silent.
        physHit hard = Body("hard", new Vector3(0, -4.39f, 0), new Vector3(0, -5, 0)).gameObject.AddComponent<physHit>();
        physHit soft = Body("soft", new Vector3(1, -4.39f, 0), new Vector3(0, -1, 0)).gameObject.AddComponent<physHit>();
        hard.sounds = soft.sounds = new[] { Level.Clip("thud") };

        Frames(3);
        Assert.InRange(pushed.velocity.y, 54f / 60, 66f / 60);
        Assert.Equal(Vector3.zero, later.velocity);
        Assert.Equal(new Vector3(3, 2, 1), GameObject.Find("lamp(Clone)").transform.position);
        Assert.False(hinged.hingeJoint || unhinge);
        Assert.Equal(RigidbodyConstraints.None, hinged.rigidbody.constraints);
        Assert.True(hinged.rigidbody.useGravity && !hinged.rigidbody.isKinematic);
        Assert.True(hinged.audio.isPlaying);
        Assert.Equal(Vector3.zero, floating.velocity);
        Assert.True(hard.audio.isPlaying);
        Assert.False(soft.audio.isPlaying);
        Frames(30);
        Assert.Equal(1, later.velocity.z, 4);
        Assert.False(force);
    }

    [Fact]
    public void TimedPulsesFlipTheirLastWishOnceAndStop()
    {
        Rigidbody target = Body("target", Vector3.zero, Vector3.zero);
        timeredForceSound pulses = target.gameObject.AddComponent<timeredForceSound>();
        pulses.force = new Vector3(60, 0, 0);
        // With variation 0 and a pulse every 0.1, 30 frames are expected to add an X velocity of
        // 3. After that, both the lastWish Rotator and the pulse script itself must be disabled.
        pulses.variation = 0;
        pulses.timeTo = 0.1f;
        pulses.lastWish = target.gameObject.AddComponent<Rotator>();
        Frames(30);
        Assert.Equal(3, target.velocity.x, 3);
        Assert.False(pulses.lastWish.enabled);
        Assert.False(pulses.enabled);
    }

    [Fact]
    public void CrashingWallsAndBookCasesMoveFromTheirStartToTheirEnd()
    {
        crashWallObject wall = Make("wall", new Vector3(0, 0, 4)).AddComponent<crashWallObject>();
        // The wall starts at z 4 with offset (0, 0, 2) and must sit exactly at z 6 after 60
        // frames. The bookcase must move from x 5 into the range 1.3 to 1.33 and stretch its Z
        // scale to 2.2 to 2.225, with its slide sound playing from the first frame.
        wall.offset = new Vector3(0, 0, 2);
        bookCaseBlock books = Make("books", new Vector3(5, 0, 0)).AddComponent<bookCaseBlock>();
        books.sound = Level.Clip("slide");
        Engine.Frame();
        Assert.True(books.audio.isPlaying);
        Frames(59);
        Assert.Equal(new Vector3(0, 0, 6), wall.transform.position);
        Assert.InRange(books.transform.position.x, 1.3f, 1.33f);
        Assert.InRange(books.transform.localScale.z, 2.2f, 2.225f);
    }

    [Fact]
    public void FiresFlickerUntilPutOutAndCircuitsFadeTheirLights()
    {
        FireLight fire = Make("fire", Vector3.zero).AddComponent<FireLight>();
        fire.gameObject.AddComponent<Light>();
        Flicker flicker = Make("flicker", Vector3.zero).AddComponent<Flicker>();
        flicker.gameObject.AddComponent<Light>();
        GameObject circuit = Make("circuit", Vector3.zero);
        circuit.AddComponent<Light>();
        circuit.AddComponent<Flicker>();
        circuit.AddComponent<lightCircuit>();
        bulbCircuit bulb = Make("bulb", Vector3.zero).AddComponent<bulbCircuit>();
        bulb.light = Make("bulbLight", Vector3.zero);
        bulb.light.AddComponent<Light>().color = Color.red;
        bulb.fl = bulb.light.AddComponent<Flicker>();
        bulb.gameObject.AddComponent<Renderer>();
        bulb.mat = new Material();
        bulb.audio = Level.Clip("pop");

        Engine.Frame();
        Assert.True(bulb.gameObject.audio.isPlaying);
        // lowest starts at 2 and highest at 0, so the first sample replaces both. The spread over
        // 100 frames must be at least 0.05, which shows flicker, and at most 1.4.
        float lowest = 2, highest = 0;
        for (int i = 0; i < 100; i++)
        {
            Engine.Frame();
            lowest = Mathf.Min(lowest, fire.light.intensity);
            highest = Mathf.Max(highest, fire.light.intensity);
            Assert.InRange(flicker.light.intensity, 0.5f, 1.25f);
            // The fire light is expected to wander no further than 0.87 from one unit above its
            // parent.
            Assert.InRange(Vector3.Distance(fire.transform.localPosition, Vector3.up), 0, 0.87f);
        }
        Assert.InRange(highest - lowest, 0.05f, 1.4f);
        // Within 101 frames lightCircuit must have destroyed its whole object. The bulb's flicker
        // must be off, its light (set red above) must have green at 1 and near-zero intensity, and
        // its renderer must carry mat.
        Assert.False(circuit);
        Assert.False(bulb.fl.enabled);
        Assert.Equal(1, bulb.light.light.color.g);
        Assert.InRange(bulb.light.light.intensity, 0, 0.01f);
        Assert.Same(bulb.mat, bulb.renderer.material);

        // After Extinguish, the light must be off and its position must stay frozen over five more
        // frames.
        fire.SendMessage("Extinguish");
        Vector3 place = fire.transform.localPosition;
        Frames(5);
        Assert.False(fire.light.enabled);
        Assert.Equal(place, fire.transform.localPosition);
    }

    [Fact]
    public void MusicFollowsTheProgressAndSoundsPlayOnTheirCues()
    {
        // progr is set here because Scene does not reset it, and the music checks assume a start
        // from progress 0.
        globals.progr = 0;
        musicControll music = Make("music", Vector3.zero).AddComponent<musicControll>();
        music.source = music.gameObject.AddComponent<AudioSource>();
        music.clips = new[] { Level.Clip("calm"), Level.Clip("chase") };
        music.source.clip = music.clips[0];
        music.source.loop = true;
        music.source.Play();
        alarmSound alarm = Make("alarm", Vector3.zero).AddComponent<alarmSound>();
        alarm.target = alarm.gameObject;
        // The bell lasts 0.1 with timerTo 1. The alarm is therefore expected to be silent 33
        // frames in and playing again by frame 65.
        alarm.sounds = new[] { new AudioClip("bell", 0.1f) };
        alarm.timerTo = 1;
        triggeredSound cue = Make("cue", Vector3.zero).AddComponent<triggeredSound>();
        cue.audio = Level.Clip("cue");
        playSoundAt at = Make("at", Vector3.zero).AddComponent<playSoundAt>();
        at.target = Make("speaker", Vector3.zero);
        at.audio = Level.Clip("at");
        SmokeParticles smoke = Make("smoke", Vector3.zero).AddComponent<SmokeParticles>();
        smoke.gameObject.AddComponent<AudioSource>();
        smoke.extinguishSounds = new[] { Level.Clip("hiss0"), Level.Clip("hiss1") };
        GameObject burst = Make("burst", Vector3.zero);
        ParticleSystem particles = Level.Make("sparks", burst, Vector3.zero).AddComponent<ParticleSystem>();
        // Multiplier 3 on the parent must give the child system start size 3, speed 15 and
        // lifetime 10 by frame 3.
        burst.AddComponent<ParticleSystemMultiplier>().multiplier = 3;

        Frames(3);
        Assert.True(alarm.audio.isPlaying && cue.gameObject.audio.isPlaying && at.target.audio.isPlaying && smoke.audio.isPlaying);
        Assert.Contains(smoke.audio.clip, smoke.extinguishSounds);
        Assert.Equal(new[] { 3f, 15f, 10f }, new[] { particles.startSize, particles.startSpeed, particles.startLifetime });
        // Setting progress to 1 starts the music change. After 62 more frames the calm clip must
        // still be on at volume 0.1 to 0.5; after 300 frames the chase clip must be playing at
        // 0.24 to 0.25.
        Make("progress", Vector3.zero).AddComponent<setProgr>().prog = 1;
        Frames(30);
        Assert.False(alarm.audio.isPlaying || cue.gameObject.audio.isPlaying || at.target.audio.isPlaying);
        Frames(32);
        Assert.True(alarm.audio.isPlaying);
        Assert.Same(music.clips[0], music.source.clip);
        Assert.InRange(music.source.volume, 0.1f, 0.5f);
        Frames(238);
        Assert.Same(music.clips[1], music.source.clip);
        Assert.True(music.source.isPlaying);
        Assert.InRange(music.source.volume, 0.24f, 0.25f);
        // The cue sound and the speaker sound are expected to have played once without restarting.
        Assert.False(cue.gameObject.audio.isPlaying || at.target.audio.isPlaying);
    }
}
