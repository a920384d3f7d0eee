/*
 * Walks the built level's player through trigger boxes, or runs start-time triggers, and checks
 * how scripted events switch objects, components, fog and hazards. Zone places a thin trigger box
 * across the walking path at a given z. With the Vertical axis at 1, the player crosses zones in
 * ascending z order, which is what makes event-gated triggers placed before and after a setter
 * behave differently. Hidden supplies inactive targets for activation checks. Waits on Time.time
 * are capped, so a stalled script fails the test instead of hanging it.
 */
using UnityEngine;
using Xunit;

/// <summary>Scripted triggers, and the fog and scares.</summary>
public class TriggerTests : Scene
{
    /// <summary>A trigger box across the player's path at z.</summary>
    static GameObject Zone(float z)
    {
        // The box is 2 wide, 2 high and 0.5 deep, centred on (0, 1, z), so a player walking along
        // x 0 passes through it. Each name includes its z so the zones can be told apart.
        GameObject zone = Make("zone" + z, new Vector3(0, 1, z));
        BoxCollider box = zone.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(2, 2, 0.5f);
        return zone;
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = Make(name, Vector3.zero);
        hidden.SetActive(false);
        return hidden;
    }

    [Fact]
    public void WalkingThroughTriggersSetsEventsAndSwitchesThingsWhenTheirEventMatches()
    {
        Level level = Level.Build();
        triggerActivateObject early = Zone(1).AddComponent<triggerActivateObject>();
        // This zone sits before the setter at z 2, so events[4] is still 0 when the player enters.
        // It must neither show its object nor switch itself off.
        early.ifEvent = 4;
        early.ifValue = 1;
        early.objs = new[] { Hidden("early") };
        triggerSetGlobalVariable set = Zone(2).AddComponent<triggerSetGlobalVariable>();
        // This sets events[4] to 1, the value every gated zone from z 3 to z 8 checks for.
        set.whichEvent = 4;
        set.value = 1;
        triggerActivateObject show = Zone(3).AddComponent<triggerActivateObject>();
        show.ifEvent = 4;
        show.ifValue = 1;
        show.objs = new[] { Hidden("shown") };
        triggerDeactivateObject hide = Zone(4).AddComponent<triggerDeactivateObject>();
        hide.ifEvent = 4;
        hide.ifValue = 1;
        hide.objs = new[] { Make("hidden", Vector3.zero) };
        triggerActivateComponents wake = Zone(5).AddComponent<triggerActivateComponents>();
        wake.ifEvent = 4;
        wake.ifValue = 1;
        wake.components = new Behaviour[] { Make("woken", Vector3.zero).AddComponent<Rotator>() };
        wake.components[0].enabled = false;
        triggerDeactivateComponents calm = Zone(6).AddComponent<triggerDeactivateComponents>();
        calm.ifEvent = 4;
        calm.ifValue = 1;
        calm.components = new Behaviour[] { Make("calmed", Vector3.zero).AddComponent<Rotator>() };
        // triggerAddComponent gets no fields; the test only expects its zone to end up inactive.
        GameObject added = Zone(6.5f);
        added.AddComponent<triggerAddComponent>();
        GameObject message = Zone(7);
        message.AddComponent<trigMessage>().message = "Hi";
        trigDestroyObjects destroy = Zone(8).AddComponent<trigDestroyObjects>();
        destroy.ifEvent = 4;
        destroy.ifValue = 1;
        destroy.objs = new[] { Make("victim", Vector3.zero) };
        triggerSetGlobalVariableLights0 lights = Zone(9).AddComponent<triggerSetGlobalVariableLights0>();
        lights.whichEvent = 1;
        GameObject exit = Zone(10), wall = Hidden("wall");
        exit.AddComponent<c0room0exit>().wall = wall;
        // This object is only created, never linked to the exit script. The walk is still expected
        // to leave it inactive, with the exit zone destroyed and its wall shown.
        GameObject room = Make("rooom1thingsV1", Vector3.zero);
        Zone(11).AddComponent<jumpSwitch>().controll = level.controll;

        Input.SetAxis("Vertical", 1);
        // 125 frames of forward input are expected to carry the player past the last zone at z 11.
        Frames(125);
        Assert.False(early.objs[0].activeSelf);
        Assert.True(early.gameObject.activeSelf);
        Assert.Equal(1, globals.events[4]);
        Assert.True(show.objs[0].activeSelf);
        Assert.False(hide.objs[0].activeSelf || show.gameObject.activeSelf || hide.gameObject.activeSelf);
        Assert.True(wake.components[0].enabled);
        Assert.False(calm.components[0].enabled || added.activeSelf || message || destroy.objs[0]);
        Assert.Equal("Hi", pickTextControll.text);
        Assert.Equal(1, globals.events[1]);
        Assert.False(lights.enabled);
        Assert.True(wall.activeSelf);
        Assert.False(room.activeSelf || exit);
        // The jumpSwitch zone at z 11 is expected to leave a clip whose name starts with land on
        // the player's AudioSource.
        Assert.StartsWith("land", level.player.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void StartTriggersSwitchReparentAndDestroyOnce()
    {
        // Event 2 is set to 5 so that the start-time wake trigger, gated on event 2 equal to 5,
        // fires on the first frame.
        globals.events[2] = 5;
        GameObject victim = Make("victim", Vector3.zero);
        GameObject holder = Make("holder", Vector3.zero);
        trigDestroyObject destroy = holder.AddComponent<trigDestroyObject>();
        destroy.target = victim;
        trigSetTrParent reparent = holder.AddComponent<trigSetTrParent>();
        reparent.target = Make("child", Vector3.zero).transform;
        reparent.parent = Make("parent", Vector3.zero).transform;
        holder.AddComponent<objectSetActive>().target = Make("off", Vector3.zero);
        activateThisObject activate = holder.AddComponent<activateThisObject>();
        activate.objs = new[] { Hidden("on") };
        deactivateCollider collider = holder.AddComponent<deactivateCollider>();
        collider.coll = holder.AddComponent<BoxCollider>();
        triggerActivateComponents wake = Make("wake", Vector3.zero).AddComponent<triggerActivateComponents>();
        wake.doOnStart = true;
        wake.ifEvent = 2;
        wake.ifValue = 5;
        wake.components = new Behaviour[] { holder.AddComponent<Rotator>() };
        wake.components[0].enabled = false;
        // Every entry of globals.events is 0 except index 2, which is 5, so no event equals 1.
        // This start trigger must therefore leave both its object and itself active.
        triggerDeactivateObject stay = Make("stay", Vector3.zero).AddComponent<triggerDeactivateObject>();
        stay.doOnStart = true;
        stay.ifValue = 1;
        stay.objs = new[] { Make("kept", Vector3.zero) };
        GameObject later = Hidden("later");
        Make("after", Vector3.zero).AddComponent<triggerActivateObjectsAfterDestroy>().objects = new[] { later };

        Engine.Frame();
        // One frame is enough: the start scripts on holder all act and remove themselves, and the
        // satisfied wake trigger switches its own object off.
        Assert.False(victim || destroy || reparent || activate || collider);
        Assert.Same(reparent.parent, reparent.target.parent);
        Assert.False(GameObject.Find("off"));
        Assert.True(activate.objs[0].activeSelf);
        Assert.False(collider.coll.enabled);
        Assert.True(wake.components[0].enabled);
        Assert.False(wake.gameObject.activeSelf);
        Assert.True(stay.objs[0].activeSelf && stay.gameObject.activeSelf);
        // Destroying the after object is what must activate later. One more frame lets the destroy
        // take effect and the reaction run.
        Object.Destroy(GameObject.Find("after"));
        Engine.Frame();
        Assert.True(later.activeSelf);
    }

    [Fact]
    public void TheIntroShowsItsTextsInTurnThenOpensTheRoom()
    {
        Level level = Level.Build();
        introControll intro = Make("intro", Vector3.zero).AddComponent<introControll>();
        // Texts start fully transparent, so any peak alpha recorded below can only come from the
        // intro fading them in.
        intro.texts = new GUIText[4];
        for (int i = 0; i < 4; i++)
        {
            intro.texts[i] = Make("text" + i, Vector3.zero).AddComponent<GUIText>();
            intro.texts[i].color = Color.clear;
        }
        intro.activers = new[] { Hidden("room") };
        intro.deactivers = new[] { Make("wall", Vector3.zero) };
        while (!level.consc.altFog && Time.time < 5) Engine.Frame();
        // Within 5 seconds, the intro must turn on a black alternate fog with density 1.
        Assert.Equal(1, level.consc.altFogDens);
        Assert.Equal(0, level.consc.altFogCol.r + level.consc.altFogCol.g + level.consc.altFogCol.b);

        float[] peak = new float[4];
        // The loop runs until the room becomes active, capped at 20 seconds. That must happen
        // between 10 and 13 seconds, with every text having reached at least 0.75 alpha.
        while (!intro.activers[0].activeSelf && Time.time < 20)
        {
            Engine.Frame();
            for (int i = 0; i < 4; i++) peak[i] = Mathf.Max(peak[i], intro.texts[i].color.a);
        }
        Assert.InRange(Time.time, 10, 13);
        Assert.All(peak, alpha => Assert.InRange(alpha, 0.75f, 1));
        Assert.False(intro.deactivers[0].activeSelf);
        // Opening the room must switch the fog density to 0.0045 and hide the wall. 120 frames
        // later, every text must have faded below 0.1 alpha.
        Assert.Equal(0.0045f, level.consc.altFogDens);
        Frames(120);
        Assert.All(intro.texts, text => Assert.InRange(text.color.a, 0, 0.1f));
    }

    [Fact]
    public void FogTriggersSetAndClearTheAlternateFog()
    {
        Level level = Level.Build();
        // setAltFog must act on the first frame with density 0.3, and setFogAlarm's 0.5 must end
        // the fog within the next 31 frames.
        setAltFog dark = Make("dark", Vector3.zero).AddComponent<setAltFog>();
        dark.altDens = 0.3f;
        Make("alarm", Vector3.zero).AddComponent<setFogAlarm>().alarm = 0.5f;
        introEvent scare = Zone(4).AddComponent<introEvent>();
        scare.audio = Level.Clip("scare");
        scare.toActivate = new[] { Hidden("monk") };
        scare.toDeactivate = new[] { Make("door", Vector3.zero) };
        trigRoom1dens room = Zone(8).AddComponent<trigRoom1dens>();
        room.consc = level.consc;
        Engine.Frame();
        Assert.True(level.consc.altFog);
        Assert.Equal(0.3f, level.consc.altFogDens);
        Frames(31);
        Assert.False(level.consc.altFog);

        // Walking forward, the introEvent zone at z 4 must start a density-1 fog before 3 seconds
        // that ends 16 frames later. By then it has played its audio through globals.audioSource,
        // swapped its objects and destroyed itself.
        Input.SetAxis("Vertical", 1);
        while (!level.consc.altFog && Time.time < 3) Engine.Frame();
        Assert.Equal(1, level.consc.altFogDens);
        Frames(16);
        Assert.False(level.consc.altFog);
        Assert.Same(scare.audio, globals.audioSource.clip);
        Assert.True(scare.toActivate[0].activeSelf);
        Assert.False(scare.toDeactivate[0].activeSelf || scare);
        while (!level.consc.altFog && Time.time < 4) Engine.Frame();
        // trigRoom1dens at z 8 must then start a 0.005 fog before 4 seconds. When that fog clears,
        // the player must be at z 8.75 to 9.
        Assert.Equal(0.005f, level.consc.altFogDens);
        while (level.consc.altFog && Time.time < 5) Engine.Frame();
        Assert.InRange(level.player.transform.position.z, 8.75f, 9);
    }

    [Fact]
    public void ClashingWallsCrushThePlayerOnlyWhileEventThreeIsZeroAndResetOnRespawn()
    {
        Level level = Level.Build();
        // Both zones run the same script and differ only in timing against events[3]. The one at z
        // 2 is crossed while the event is 1, so it must keep Z scale 1.
        trigCorr0WallsClash spared = Zone(2).AddComponent<trigCorr0WallsClash>();
        trigCorr0WallsClash walls = Zone(5).AddComponent<trigCorr0WallsClash>();
        walls.audio = Level.Clip("clash");
        Engine.Frame();
        globals.events[3] = 1;
        Input.SetAxis("Vertical", 1);
        Frames(30);
        // After 30 frames of walking, events[3] returns to 0, which the test expects to happen
        // before the player reaches z 5. The walk then continues until the clash audio sounds,
        // with a 3 second cap.
        globals.events[3] = 0;
        while (globals.audioSource.clip != walls.audio && Time.time < 3) Engine.Frame();
        Input.SetAxis("Vertical", 0);
        Assert.Equal(1, spared.transform.localScale.z);
        Frames(10);
        // Ten frames after the clash, the player must be dead and the walls squeezed to a Z scale
        // of 0.1 to 0.4.
        Assert.True(ConscLevel.DEAD);
        Assert.InRange(walls.transform.localScale.z, 0.1f, 0.4f);
        // badPower is raised to 3 so that the respawn, awaited through globals.deads with a 5
        // second cap, can be seen resetting it to 0 along with the walls.
        level.round.badPower = 3;
        while (globals.deads == 0 && Time.time < 5) Engine.Frame();
        Assert.Equal(1, walls.transform.localScale.z);
        Assert.Equal(0, level.round.badPower);
    }

    [Fact]
    public void AdrenalinePlaysItsSoundAndTheCorridorNarrowsPastItsTarget()
    {
        adrenalineControll adrenaline = Make("adrenaline", Vector3.zero).AddComponent<adrenalineControll>();
        adrenaline.audioSource = adrenaline.gameObject.AddComponent<AudioSource>();
        adrenaline.audioSource.clip = Level.Clip("heart");
        // The body is tagged Player and starts at x -5, while the target sits at the origin. With
        // the player there, the corridor must keep X scale 1.
        GameObject player = Make("body", new Vector3(-5, 0, 0), "Player");
        stretchingCorridor corridor = Make("corridor", Vector3.zero).AddComponent<stretchingCorridor>();
        corridor.distTarget = Make("target", Vector3.zero);
        globals.adrenaline = true;
        Frames(50);
        Assert.True(adrenaline.audioSource.isPlaying);
        // With adrenaline on, the heartbeat must play at exactly 0.15 volume.
        Assert.Equal(0.15f, adrenaline.audioSource.volume);
        Assert.Equal(1, corridor.transform.localScale.x);

        globals.adrenaline = false;
        // Adrenaline goes off and the player moves to x 2, past the target. Within 60 frames the
        // volume must fade to 0.01 to 0.06 and the corridor narrow to X scale 0.77.
        player.transform.position = new Vector3(2, 0, 0);
        Frames(60);
        Assert.InRange(adrenaline.audioSource.volume, 0.01f, 0.06f);
        Assert.Equal(0.77f, corridor.transform.localScale.x, 4);
        // Moving far past the target to x 30 must not narrow the corridor further; its scale stays
        // 0.77.
        player.transform.position = new Vector3(30, 0, 0);
        Engine.Frame();
        Assert.Equal(0.77f, corridor.transform.localScale.x, 4);
    }
}
