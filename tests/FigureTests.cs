/*
 * Exercises figures that move, turn and fade on their own: walkers that step forward and pick step
 * sounds, rotating and swinging parts, faders that fade in, hold, fade out and destroy their
 * target, timed destruction, and a web page check that switches screens and later redirects.
 * Expected values are read after fixed frame counts, so each number assumes the per-frame step
 * applied by Frames and Engine.Frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Moving figures, appearing and disappearing, and the web page.</summary>
public class FigureTests : Scene
{
    [Fact]
    public void WalkersMoveForwardAndStep()
    {
        walkingMonk monk = Make("monk", Vector3.zero).AddComponent<walkingMonk>();
        monk.an = monk.gameObject.AddComponent<Animator>();
        monk.speed = 0.6f;
        shadowContMove shade = Make("shade", Vector3.zero).AddComponent<shadowContMove>();
        shade.an = shade.gameObject.AddComponent<Animator>();
        shade.speed = 0.02f;
        monk.steps = shade.steps = new[] { Level.Clip("step0"), Level.Clip("step1") };
        movingInAngle mover = Make("mover", Vector3.zero).AddComponent<movingInAngle>();
        mover.transform.rotation = Quaternion.Euler(0, 90, 0);
        // After 60 frames, the monk with speed 0.6 stands at z 0.6, and the shade with speed 0.02
        // stands at z 1.2, which is 0.02 per frame. The shade's animator Speed is 2, and the
        // mover, turned 90 degrees about y, has travelled 35 along x.
        Frames(60);
        Assert.Equal(0.6f, monk.transform.position.z, 3);
        Assert.Equal(1.2f, shade.transform.position.z, 3);
        Assert.Equal(2, shade.an.GetFloat("Speed"));
        Assert.Equal(35, mover.transform.position.x, 2);
        foreach (MonoBehaviour walker in new MonoBehaviour[] { monk, shade })
        {
            var played = new System.Collections.Generic.HashSet<AudioClip>();
            // Fifty Step messages each pick a clip from steps. The set of played clips, ordered by
            // name, must equal both clips, so each walker uses both of them and leaves its audio
            // playing.
            for (int i = 0; i < 50; i++) { walker.SendMessage("Step"); played.Add(walker.audio.clip); }
            Assert.Equal(monk.steps, played.OrderBy(clip => clip.name));
            Assert.True(walker.audio.isPlaying);
        }
    }

    [Fact]
    public void TurnersTurnAsTheirSettingsSay()
    {
        walkRotating turning = Make("turning", Vector3.zero).AddComponent<walkRotating>();
        turning.transform.eulerAngles = new Vector3(0, 300, 0);
        turning.angle = new Vector3(0, 90, 0);
        Rotator rotator = Make("rotator", Vector3.zero).AddComponent<Rotator>();
        rotator.ySpeed = 1;
        rotTo towards = Make("towards", Vector3.zero).AddComponent<rotTo>();
        towards.to = Quaternion.Euler(0, 90, 0);
        towards.speed = 0.5f;
        rotateLike like = Make("like", Vector3.zero).AddComponent<rotateLike>();
        like.target = Make("eye", Vector3.zero);
        like.target.AddComponent<Camera>();
        like.target.transform.rotation = Quaternion.Euler(0, 30, 0);
        moveBones bones = Make("bones", Vector3.zero).AddComponent<moveBones>();
        bones.bones = new[] { Make("bone", Vector3.zero) };
        bones.rotations = new[] { Quaternion.Euler(0, 0, 45) };
        bones.speed = 2;
        pendulumMoves swing = Make("swing", Vector3.zero).AddComponent<pendulumMoves>();
        Pendulum pendulum = Make("pendulum", Vector3.zero).AddComponent<Pendulum>();
        pendulum.xFactor = 1;
        pendulum.zFactor = 0;
        Eyer eyer = Make("eyer", Vector3.zero).AddComponent<Eyer>();
        Make("body", new Vector3(5, 0, 0), "Player");

        // After one frame, the turner starting at 300 degrees has moved past 300 toward its target
        // angle of 90, and the pendulum has tilted to its expected first-frame angle.
        Engine.Frame();
        Assert.True(turning.transform.eulerAngles.y > 300);
        Assert.Equal(360 - 0.375f + Mathf.Sin(0.515f) * 0.025f, pendulum.transform.localEulerAngles.x, 3);
        // At frame 40, the swing is checked against its expected sine value, and the eyer still
        // faces forward.
        Frames(39);
        Assert.Equal(0.1f * Mathf.Sin(1.6f), swing.transform.localRotation.x, 2);
        Assert.Equal(Vector3.forward, eyer.transform.forward);
        // By frame 60, rotTo at speed 0.5 is partway to 90, the bone has reached its 45 degree
        // target, rotateLike copies the camera's 30, the rotator at ySpeed 1 reads 60, and the
        // eyer faces negative x, away from the Player-tagged body at x 5.
        Frames(20);
        Assert.InRange(towards.transform.eulerAngles.y, 40, 60);
        Assert.Equal(45, bones.bones[0].transform.localEulerAngles.z, 3);
        Assert.Equal(30, like.transform.eulerAngles.y, 3);
        Assert.Equal(60, rotator.transform.eulerAngles.y, 2);
        Assert.True(eyer.transform.forward.x < -0.99f);
        // By frame 120, both the turner and rotTo have settled at 90.
        Frames(60);
        Assert.Equal(90, turning.transform.eulerAngles.y, 1);
        Assert.Equal(90, towards.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void FadersFadeInHoldFadeOutAndDestroy()
    {
        GameObject[] faded = new GameObject[6];
        for (int i = 0; i < faded.Length; i++) faded[i] = Make("faded" + i, Vector3.zero);
        // Only the first four objects get a Renderer, because those are the ones whose alpha is
        // checked.
        for (int i = 0; i < 4; i++) faded[i].AddComponent<Renderer>();
        faded[0].AddComponent<disappearingObject>().targetDestroy = faded[0];
        faded[1].AddComponent<disappearingMonk>().targetDestroy = faded[1];
        faded[2].AddComponent<toDisappear>().targetDestroy = faded[2];
        unDisappear appearing = faded[3].AddComponent<unDisappear>();
        timerDestroy timed = faded[4].AddComponent<timerDestroy>();
        timed.target = faded[5];
        timed.timer = 0.55f;
        timerDestroy self = Make("self", Vector3.zero).AddComponent<timerDestroy>();
        self.timer = 2;

        // At frame 30, all four faders are about half alpha. The timerDestroy with timer 0.55
        // still has its target then, and has removed it by frame 36.
        Frames(30);
        Assert.All(faded.Take(4), f => Assert.InRange(f.renderer.material.color.a, 0.35f, 0.65f));
        Assert.True(faded[5]);
        Frames(6);
        Assert.False(faded[5]);
        // At frame 96, the disappearing object and monk hold an alpha between 0.85 and 0.9.
        Frames(60);
        Assert.InRange(faded[0].renderer.material.color.a, 0.85f, 0.9f);
        Assert.InRange(faded[1].renderer.material.color.a, 0.85f, 0.9f);
        // By frame 126, the self-destroying timer with timer 2 is gone, and the object has started
        // fading out.
        Frames(30);
        Assert.False(self);
        Assert.True(faded[0].renderer.material.color.a < 0.85f);
        // By frame 366, the three disappearing objects and the unDisappear component are gone,
        // while faded[3] stays almost opaque and the timer that destroyed another object survives.
        Frames(240);
        Assert.False(faded[0] || faded[1] || faded[2] || appearing);
        Assert.True(faded[4]);
        Assert.True(faded[3].renderer.material.color.a > 0.975f);
    }

    [Fact]
    public void APageNotOnTheListShowsTheHackedScreenAndRedirects()
    {
        // In the web player, the check evaluates a single script that sends the page address back
        // to the object named check through its test method.
        Application.isWebPlayer = true;
        piracyDetection check = Make("check", Vector3.zero).AddComponent<piracyDetection>();
        check.menu = Make("menu", Vector3.zero);
        check.hacked = Make("hacked", Vector3.zero);
        check.hacked.SetActive(false);
        Engine.Frame();
        Assert.Contains("SendMessage('check', 'test', document.URL)", Assert.Single(Application.evaluated));

        // The reply is lowercased into fullUrl. An address not on the accepted list sets pirate,
        // hides the menu and shows the hacked screen.
        check.gameObject.SendMessage("test", "HTTP://Copies.Example/Game.html");
        Assert.Equal("http://copies.example/game.html", check.fullUrl);
        Assert.True(check.pirate);
        Assert.False(check.menu.activeSelf);
        Assert.True(check.hacked.activeSelf);

        // The redirect evaluates nothing during its first 330 frames. By frame 440, exactly one
        // evaluated script sets document.location.
        Make("redirect", Vector3.zero).AddComponent<redirectPirate>();
        Frames(330);
        Assert.Single(Application.evaluated);
        Frames(110);
        Assert.Single(Application.evaluated, script => script.StartsWith("document.location="));
    }

    [Fact]
    public void OffTheWebTheAnswerChangesNothingAndInstructionsShowTheAddresses()
    {
        // Outside the web player, the same reply leaves pirate false and both screens as they
        // were.
        piracyDetection check = Make("check", Vector3.zero).AddComponent<piracyDetection>();
        check.menu = Make("menu", Vector3.zero);
        check.hacked = Make("hacked", Vector3.zero);
        check.hacked.SetActive(false);
        Engine.Frame();
        check.gameObject.SendMessage("test", "http://copies.example/game.html");
        Assert.False(check.pirate || check.hacked.activeSelf);
        Assert.True(check.menu.activeSelf);

        // Instructions fills its text from the absolute URL and the src value as soon as it is
        // added, without needing a frame.
        Application.absoluteURL = "http://host.example/page.html";
        Application.srcValue = "game.unity3d";
        GameObject shown = Make("instructions", Vector3.zero);
        shown.AddComponent<GUIText>();
        shown.AddComponent<Instructions>();
        Assert.Equal("Absolute URL = http://host.example/page.html\nSrc Value = game.unity3d", shown.guiText.text);
    }
}
