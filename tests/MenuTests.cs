/*
 * Checks the options buttons, the main menu's start item and the in-level pause. The tests mark
 * hovering by sending OnMouseEnter and OnMouseExit, then press mouse buttons through Input; values
 * end up in globals, and the texts and lights that show them follow. The audio test shows that a
 * click without hovering changes nothing.
 */
using UnityEngine;
using Xunit;

/// <summary>The options menu, starting from the main menu, and the pause.</summary>
public class MenuTests : Scene
{
    /// <summary>
    /// Creates a new object with a GUITexture, used to fill each button's gui and guiUn slots.
    /// </summary>
    static GUITexture Texture() { return Make("texture", Vector3.zero).AddComponent<GUITexture>(); }

    /// <summary>
    /// Holds the button for one frame and releases it for one more, so each click takes two frames
    /// and ends with the button up.
    /// </summary>
    static void Click(int button)
    {
        Input.SetMouseButton(button, true);
        Engine.Frame();
        Input.SetMouseButton(button, false);
        Engine.Frame();
    }

    [Fact]
    public void AudioButtonsStepTheVolumeWhenHoveredAndClicked()
    {
        globals.audioVolume = 0.5f;
        menuAudio plus = Make("plus", Vector3.zero).AddComponent<menuAudio>();
        menuAudio minus = Make("minus", Vector3.zero).AddComponent<menuAudio>();
        foreach (menuAudio button in new[] { plus, minus }) { button.gui = Texture(); button.guiUn = Texture(); }
        minus.id = menuAudio.idt.MINUS;
        audioText shown = Make("text", Vector3.zero).AddComponent<audioText>();
        shown.text = shown.gameObject.AddComponent<GUIText>();
        Engine.Frame();

        // With nothing hovered, the click leaves the volume at 0.5. Hovering plus adds 0.05,
        // giving 0.55, which shows as 55% and is applied to AudioListener.volume. Two clicks on
        // minus then bring it to 0.45.
        Click(0);
        Assert.Equal(0.5f, globals.audioVolume);

        plus.SendMessage("OnMouseEnter");
        Click(0);
        Assert.Equal(0.55f, globals.audioVolume, 4);
        Assert.Equal("Audio Volume: 55%", shown.text.text);
        Assert.Equal(0.55f, AudioListener.volume, 4);

        plus.SendMessage("OnMouseExit");
        minus.SendMessage("OnMouseEnter");
        Click(0);
        Click(0);
        Assert.Equal(0.45f, globals.audioVolume, 4);
    }

    [Fact]
    public void SensitivityStepsByHalvesWithinOneToFifteen()
    {
        globals.sensitivity = 14.5f;
        menuSens plus = Make("plus", Vector3.zero).AddComponent<menuSens>();
        plus.gui = Texture();
        plus.guiUn = Texture();
        sensText shown = Make("text", Vector3.zero).AddComponent<sensText>();
        shown.text = shown.gameObject.AddComponent<GUIText>();
        Engine.Frame();
        plus.SendMessage("OnMouseEnter");

        // From 14.5, one click reaches 15 and the second stays there, at the top of the range,
        // shown as 100%.
        Click(0);
        Click(0);
        Assert.Equal(15f, globals.sensitivity);
        Assert.Equal("Mouse Sensitivity: 100%", shown.text.text);
    }

    [Fact]
    public void BrightnessFollowsTheHeldButtonAndRightClicksAndTheLightsFollowIt()
    {
        globals.brightness = 0.2f;
        menuBrightness plus = Make("plus", Vector3.zero).AddComponent<menuBrightness>();
        plus.gui = Texture();
        plus.guiUn = Texture();
        brightnessMult lamp = Make("lamp", Vector3.zero).AddComponent<brightnessMult>();
        lamp.gameObject.AddComponent<Light>();
        lamp.multiplier = 2;
        Engine.Frame();
        plus.SendMessage("OnMouseEnter");

        // Holding the left button for 10 frames raises 0.2 to 0.34, which is 0.014 per frame.
        Input.SetMouseButton(0, true);
        Frames(10);
        Input.SetMouseButton(0, false);
        Assert.Equal(0.34f, globals.brightness, 4);

        // A right click adds 0.05, giving 0.39, and the lamp with multiplier 2 gets 0.25 + 2 ×
        // 0.39 = 1.03.
        Click(1);
        Assert.Equal(0.39f, globals.brightness, 4);
        Assert.Equal(0.25f + 2 * 0.39f, lamp.light.intensity, 4);

        // After 100 more held frames, brightness ends at most one held step above 1.
        Input.SetMouseButton(0, true);
        Frames(100);
        Assert.InRange(globals.brightness, 1f, 1.014f);
    }

    /// <summary>
    /// Builds a main menu with a fader, a loading text and an inactive progress object that streams
    /// Level1, plus one start item with the given value. It lets 100 frames pass before hovering
    /// the item, and returns the item and the progress text.
    /// </summary>
    static menuControll MainMenu(int itemValue, out menuStart item, out GUIText progress)
    {
        menuControll menu = Make("Menu", Vector3.zero).AddComponent<menuControll>();
        menu.fade = Make("Fader", Vector3.zero).AddComponent<fader>();
        menu.fade.gui = menu.fade.gameObject.AddComponent<GUITexture>();
        menu.fade.maxFade = 1;
        menu.loadingTxt = Make("Loading", Vector3.zero).AddComponent<GUIText>();
        menu.progressTxt = Make("Progress", Vector3.zero);
        progress = menu.progressTxt.AddComponent<GUIText>();
        streamProgress stream = menu.progressTxt.AddComponent<streamProgress>();
        stream.text = progress;
        stream.level = "Level1";
        menu.progressTxt.SetActive(false);
        item = Make("Item", Vector3.zero).AddComponent<menuStart>();
        item.value = itemValue;
        Frames(100);
        item.SendMessage("OnMouseEnter");
        return menu;
    }

    [Fact]
    public void TheStartItemFadesShowsTheProgressAndLoadsTheLevel()
    {
        GUIText progress;
        menuStart item;
        menuControll menu = MainMenu(1, out item, out progress);
        // Hovering alone keeps go at 0; the click sets it to 1.
        Frames(5);
        Assert.Equal(0, menuControll.go);

        Click(0);
        Assert.Equal(1, menuControll.go);
        while (!menu.progressTxt.activeSelf && Time.time < 5) Engine.Frame();
        // The loop above stops once the progress object appears, with the fade at about half and
        // the loading text's red at 0. The next frame shows 100 % and loads Level1, which destroys
        // the item.
        Assert.InRange(menu.fade.alpha, 0.499f, 0.52f);
        Assert.Equal(0, menu.loadingTxt.color.r);
        Engine.Frame();
        Assert.Equal("100 %", progress.text);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(item);
    }

    [Fact]
    public void GoMinusOneCountsOneStartAndReloadsTheMenu()
    {
        GUIText progress;
        menuStart item;
        MainMenu(-1, out item, out progress);
        // With value -1, the click leads back to the Menu level. The loop below stops at Time.time
        // 5, so a menu that never reloads fails the asserts instead of hanging; three frames later
        // gameStarts is 1 and the progress text is empty.
        Click(0);
        while (Application.loadedLevelName != "Menu" && Time.time < 5) Engine.Frame();
        Frames(3);
        Assert.Equal(1, globals.gameStarts);
        Assert.Equal("", progress.text);
    }

    [Fact]
    public void PauseStopsTheLevelUntilBackAndExitLeavesForTheMenu()
    {
        Level level = Level.Build();
        Frames(70);
        MouseLook[] looks = { level.player.GetComponent<MouseLook>(), level.mainCamera.GetComponent<MouseLook>() };

        // One press of P pauses the game. After 120 frames, mouse look is off on both the player
        // and the camera, the cursor is unlocked, timeScale is 0.00001, every pause object is
        // shown, the pause text is half transparent, and no level has been loaded.
        Input.SetKey(KeyCode.P, true);
        Engine.Frame();
        Input.SetKey(KeyCode.P, false);
        Frames(120);
        Assert.True(globals.pause);
        Assert.All(looks, look => Assert.False(look.enabled));
        Assert.False(Screen.lockCursor);
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.All(level.pause.objs, shown => Assert.True(shown.activeSelf));
        Assert.InRange(level.pause.pauseText.color.a, 0.49f, 0.5f);
        Assert.Equal("", Application.loadedLevelName);

        // Clicking back undoes all of this at once, except the first pause object, which stays
        // active until 30 frames later.
        level.back.SendMessage("OnMouseEnter");
        Click(0);
        Assert.False(globals.pause);
        Assert.Equal(1, Time.timeScale);
        Assert.All(looks, look => Assert.True(look.enabled));
        Assert.True(level.pause.objs[0].activeSelf);
        Assert.All(new[] { 1, 2, 3 }, i => Assert.False(level.pause.objs[i].activeSelf));
        Frames(30);
        Assert.False(level.pause.objs[0].activeSelf);

        // After Escape and a click the game is paused again. Holding the mouse on exit sets
        // events[0] to 1, loads Menu, counts one game start, and leaves the pause menu's position
        // unchanged.
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frame();
        Input.SetKey(KeyCode.Escape, false);
        Frames(30);
        Click(0);
        Assert.True(globals.pause);
        level.exit.SendMessage("OnMouseEnter");
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Assert.Equal(1, globals.events[0]);
        Transform menu = level.pause.transform;
        Vector3 moved = menu.position;
        Frames(2);
        Assert.Equal(moved, menu.position);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, globals.gameStarts);
    }
}
