/*
 * Checks the timed bonus components against a built level: consciousness bonuses that set good and
 * bad power within their bounds and post hints that depend on how many statues were found, a
 * statue that counts once it has been looked at long enough, a camera unlocked by a key
 * combination, and the summary text of deaths and statues. Each test moves time forward through
 * Engine.Frame and Frames and reads shared state from globals and pickTextControll.
 */
using UnityEngine;
using Xunit;

/// <summary>Timed bonuses with their hints, statues, the bonus camera and the summary.</summary>
public class BonusTests : Scene
{
    [Fact]
    public void BonusesGivePowerWithinTheirBoundsAndHintByStatues()
    {
        Level level = Level.Build();
        Engine.Frame();
        // With consciousness at 50, the bad bonus with max 40 adds nothing while the default good
        // one gives 1.5, and a single statue selects the early hint; the bad bonus only acts once
        // consciousness drops below its max.
        level.consc.consc = 50;
        globals.statues = 1;
        ConscBonus good = Make("good", Vector3.zero).AddComponent<ConscBonus>();
        ConscBonus bad = Make("bad", Vector3.zero).AddComponent<ConscBonus>();
        bad.type = ConscBonus.typE.BAD;
        bad.max = 40;
        Engine.Frame();
        Assert.Equal(1.5f, level.round.goodPower);
        Assert.Equal(0, level.round.badPower);
        Assert.StartsWith("These things disappearing", pickTextControll.text);

        // At 30, under the bad bonus's max of 40, bad power becomes 1.5.
        level.consc.consc = 30;
        Engine.Frame();
        Assert.Equal(1.5f, level.round.badPower);
        // Good power holds for 300 frames while its bonus lives; once that object is destroyed,
        // goodPower drops to 0 on the next frame and the bad power stays.
        Frames(300);
        Assert.Equal(1.5f, level.round.goodPower);
        Object.Destroy(good.gameObject);
        Engine.Frame();
        Assert.Equal(0, level.round.goodPower);
        Assert.Equal(1.5f, level.round.badPower);

        // With all twelve statues found, a new bonus shows the congratulation hint and plays its
        // own clip through the shared globals audio source.
        globals.statues = 12;
        ConscBonus reward = Make("reward", Vector3.zero).AddComponent<ConscBonus>();
        reward.bonus = Level.Clip("reward");
        Engine.Frame();
        Assert.StartsWith("Congratulations!", pickTextControll.text);
        Assert.Same(reward.bonus, globals.audioSource.clip);
        Assert.True(globals.audioSource.isPlaying);
    }

    [Fact]
    public void AStatueLookedAtLongEnoughCountsLeavesItsParticleAndGoes()
    {
        Level level = Level.Build();
        // The player stands three units short of the statue and a little below it, so the statue
        // is in view from the first frame.
        level.player.transform.position = new Vector3(0, 1, 12);
        GameObject statue = Make("statue", new Vector3(1, 1.8f, 15));
        statue.AddComponent<ConscObject>();
        bonusObject bonus = statue.AddComponent<bonusObject>();
        bonus.seeTime = 0.5f;
        bonus.particle = Make("sparks", Vector3.zero);
        bonus.bonusLight = statue.AddComponent<Light>();
        bonus.bonusLight.intensity = 0;
        // After 20 frames the light has risen above intensity 1 but the statue remains; by 40
        // frames, with seeTime 0.5, the statue is gone, one statue is counted, and a clone of the
        // particle sits at the statue's old position.
        Frames(20);
        Assert.True(bonus.bonusLight.intensity > 1);
        Assert.True(statue);
        Frames(20);
        Assert.False(statue);
        Assert.Equal(1, globals.statues);
        Assert.Equal(new Vector3(1, 1.8f, 15), GameObject.Find("sparks(Clone)").transform.position);
    }

    [Fact]
    public void TheBonusCameraMovesOnlyAfterItsKeyCombination()
    {
        bonusCamera view = Make("camera", Vector3.zero).AddComponent<bonusCamera>();
        view.position = Make("spot", new Vector3(0, 5, 0)).transform;
        Input.SetKey(KeyCode.I, true);
        Input.SetKey(KeyCode.P, true);
        Frames(30);
        Assert.Equal(Vector3.zero, view.transform.localPosition);

        // P is released first so its next press counts as new; with I, G and R held, that press
        // moves the camera to the spot's height of 5 within 60 frames.
        Input.SetKey(KeyCode.P, false);
        Input.SetKey(KeyCode.G, true);
        Input.SetKey(KeyCode.R, true);
        Engine.Frame();
        Input.SetKey(KeyCode.P, true);
        Frames(60);
        Assert.InRange(view.transform.localPosition.y, 4.99f, 5);

        // The following fresh press of P brings the camera back to 0.
        Input.SetKey(KeyCode.P, false);
        Engine.Frame();
        Input.SetKey(KeyCode.P, true);
        Frames(60);
        Assert.InRange(view.transform.localPosition.y, 0, 0.01f);
    }

    [Fact]
    public void TheSummaryReportsDeathsAndStatuesWithItsExtraAtTwelve()
    {
        // With 3 deaths and 11 statues, the summary has three lines.
        globals.deads = 3;
        globals.statues = 11;
        summaryText summary = Make("summary", Vector3.zero).AddComponent<summaryText>();
        summary.text = summary.gameObject.AddComponent<GUIText>();
        Engine.Frame();
        Assert.Equal("Summary\nYou lost consciousness 3 times.\nYou found 11/12 statues.", summary.text.text);

        // At 12 of 12, a newly created summary adds a blank line and the extra message.
        globals.statues = 12;
        summaryText all = Make("summary", Vector3.zero).AddComponent<summaryText>();
        all.text = all.gameObject.AddComponent<GUIText>();
        Engine.Frame();
        Assert.StartsWith("Summary\nYou lost consciousness 3 times.\nYou found 12/12 statues.\n\nContratulations", all.text.text);
    }
}
