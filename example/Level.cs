/*
 * Build makes the whole scene in one pass and returns a Level whose fields point at the objects
 * and components it made, so a caller can read state such as the player's position afterwards.
 * Every object comes from Make, which names, tags, parents and places it. Arm and PauseItem do
 * that for each arm and each pause entry and return the component that Build stores. Build goes in
 * order: HUD, world, player and its camera children, pause menu, and last the watched object. It
 * hands the pause controller to myControll only after the menu exists.
 */
using UnityEngine;

/// <summary>
/// The level rig that the game's scripts look up, built as the engine's scene would hold it: the
/// HUD, the player with its cameras and arms, a main light, a floor with "Hell" below it, a
/// checkpoint, the pause menu, and one BAD ConscObject ahead of the player, in view. Sounds are
/// blank placeholders.
/// </summary>
public class Level
{
    public GameObject hud, player, body, mainCamera, seeCamera, mainLight, floor, hell, checkpoint, pauseMenu, watched;
    public RoundField round;
    public GUIText caption;
    public ConscLevel consc;
    public myControll controll;
    public CharacterMotorC motor;
    public IKLimbC limbL, limbR;
    public handsTargetsBack handL, handR;
    public pauseControll pause;
    public pauseEnter back, exit;
    public ConscObject seen;

    public static AudioClip Clip(string name) { return new AudioClip(name, 0.5f); }

    /// <summary>
    /// The parent is set before localPosition, so the position is measured from the parent; a null
    /// parent leaves a root, whose local position is its world position. For example, Main Camera
    /// at (0, 0.8, 0) under Player at (0, 1, 0) ends at world y 1.8.
    /// </summary>
    public static GameObject Make(string name, GameObject parent, Vector3 localPosition, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent) made.transform.parent = parent.transform;
        made.transform.localPosition = localPosition;
        return made;
    }

    public static Level Build()
    {
        Level l = new Level();
        l.hud = Make("HUD", null, Vector3.zero, "HUD");
        l.hud.AddComponent<AudioSource>();
        l.hud.AddComponent<globals>();
        l.round = l.hud.AddComponent<RoundField>();
        for (int i = 0; i < l.round.rounds.Length; i++)
        {
            GUITexture overlay = Make("Round" + i, l.hud, Vector3.zero).AddComponent<GUITexture>();
            // Even slots get a positive width and odd slots a negative one; the first two get a
            // positive height and the rest a negative one. With four slots, 0 to 3 give (256,
            // 256), (-256, 256), (256, -256) and (-256, -256).
            overlay.pixelInset = new Rect(0, 0, i % 2 == 0 ? 256 : -256, i < 2 ? 256 : -256);
            l.round.rounds[i] = overlay;
        }
        GameObject caption = Make("Caption", l.hud, Vector3.zero);
        l.caption = caption.AddComponent<GUIText>();
        caption.AddComponent<pickTextControll>();

        l.mainLight = Make("Main Light", null, new Vector3(0, 4, 0), "mainLights");
        l.mainLight.AddComponent<Light>();
        l.floor = Make("Floor", null, new Vector3(0, -0.5f, 0));
        // The box is centred at y -0.5 with height 1, so its top is at y 0, and it spans x and z
        // from -30 to 30.
        l.floor.AddComponent<BoxCollider>().size = new Vector3(60, 1, 60);
        l.hell = Make("Hell", null, new Vector3(0, -10, 0));
        l.checkpoint = Make("Checkpoint", null, new Vector3(0, 1, 0), "checkpoint");

        // The controller's box runs from the floor at y 0 to 2; the eyes are at 1.8.
        l.player = Make("Player", null, new Vector3(0, 1, 0), "Controller");
        // This is added before CharacterMotorC, whose Awake fetches it.
        l.player.AddComponent<CharacterController>();
        l.motor = l.player.AddComponent<CharacterMotorC>();
        l.player.AddComponent<FPSInputControllerC>();
        l.player.AddComponent<AudioSource>();
        l.player.AddComponent<Animator>();
        l.player.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
        l.consc = l.player.AddComponent<ConscLevel>();
        l.controll = l.player.AddComponent<myControll>();
        l.controll.steps = new[] { Clip("step0"), Clip("step1") };
        l.controll.sounds = new[] { Clip("jump0"), Clip("jump1"), Clip("land0"), Clip("land1") };
        l.body = Make("Body", l.player, Vector3.zero, "Player");

        l.mainCamera = Make("Main Camera", l.player, new Vector3(0, 0.8f, 0), "MainCamera");
        l.mainCamera.AddComponent<Camera>();
        l.mainCamera.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
        l.seeCamera = Make("See Camera", l.mainCamera, Vector3.zero, "seeCamera");
        l.seeCamera.AddComponent<Camera>();
        // Wider than the controller and flat, so rays toward the eyes meet it first and rays toward
        // the body pass under it.
        Make("Seeyer", l.seeCamera, Vector3.zero, "Seeyer").AddComponent<BoxCollider>().size = new Vector3(1.6f, 0.4f, 1.6f);
        l.limbL = Arm(l, "ikLimbL", -0.3f, handsTargetsBack.sider.L, out l.handL);
        l.limbR = Arm(l, "ikLimbR", 0.3f, handsTargetsBack.sider.R, out l.handR);

        l.pauseMenu = Make("PauseMenu", null, Vector3.zero);
        l.pause = l.pauseMenu.AddComponent<pauseControll>();
        GameObject fade = Make("Fader", l.pauseMenu, Vector3.zero);
        l.pause.Fader = fade.AddComponent<fader>();
        l.pause.Fader.gui = fade.AddComponent<GUITexture>();
        GameObject text = Make("PauseText", l.pauseMenu, Vector3.zero);
        l.pause.pauseText = text.AddComponent<GUITexture>();
        l.back = PauseItem(l.pauseMenu, "Back", pauseEnter.idt.BACK);
        l.exit = PauseItem(l.pauseMenu, "Exit", pauseEnter.idt.EXIT);
        GameObject backdrop = Make("Backdrop", l.pauseMenu, Vector3.zero);
        backdrop.AddComponent<GUITexture>();
        // Only these four are hidden. The PauseMenu root and the Fader stay active.
        l.pause.objs = new[] { text, l.back.gameObject, l.exit.gameObject, backdrop };
        foreach (GameObject shown in l.pause.objs) shown.SetActive(false);
        l.controll.PauseControll = l.pause;

        // It stands at the eyes' height, 17 along z from the player's start, so a level line from
        // the eyes meets it.
        l.watched = Make("Watched", null, new Vector3(0, 1.8f, 17));
        l.seen = l.watched.AddComponent<ConscObject>();
        l.seen.type = ConscObject.typE.BAD;
        l.seen.power = 2;
        return l;
    }

    /// <summary>An arm under the main camera: shoulder, elbow and hand bones, and the hand target they reach for.</summary>
    static IKLimbC Arm(Level l, string name, float side, handsTargetsBack.sider sider, out handsTargetsBack hand)
    {
        // The shoulder is 0.3 below the camera and offset sideways by side. The elbow joint sits
        // 0.2 down and 0.2 forward of it, and the hand 0.25 further forward, so the bones are
        // about 0.28 and 0.25 long.
        GameObject arm = Make(name, l.mainCamera, new Vector3(side, -0.3f, 0));
        IKLimbC limb = arm.AddComponent<IKLimbC>();
        limb.upperArm = Make("UpperArm", arm, Vector3.zero).transform;
        limb.forearm = Make("Forearm", limb.upperArm.gameObject, new Vector3(0, -0.2f, 0.2f)).transform;
        limb.hand = Make("Hand", limb.forearm.gameObject, new Vector3(0, 0, 0.25f)).transform;

        GameObject target = Make("HandTarget" + sider, l.mainCamera, new Vector3(side, -0.5f, 0.4f));
        target.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        hand = target.AddComponent<handsTargetsBack>();
        hand.boxCol = target.AddComponent<BoxCollider>();
        target.AddComponent<SphereCollider>();
        hand.side = sider;
        hand.parentLimb = limb;
        hand.startParent = l.mainCamera.transform;
        hand.posNear = Make("Near" + sider, l.mainCamera, new Vector3(side, -0.5f, 0.4f));
        // The target starts at the posNear point, about 0.45 from the shoulder and within the 0.53
        // the two bones reach. posFar is about 0.81 away, so the arm there is fully stretched
        // toward it.
        hand.posFar = Make("Far" + sider, l.mainCamera, new Vector3(side, -0.4f, 0.8f));
        limb.target = target.transform;
        return limb;
    }

    /// <summary>
    /// Children and clips are named after the item: Back gives BackLit, BackUnlit, BackHover and
    /// BackClick.
    /// </summary>
    static pauseEnter PauseItem(GameObject menu, string name, pauseEnter.idt id)
    {
        GameObject item = Make(name, menu, Vector3.zero);
        pauseEnter enter = item.AddComponent<pauseEnter>();
        enter.id = id;
        enter.gui = Make(name + "Lit", item, Vector3.zero).AddComponent<GUITexture>();
        enter.guiUn = Make(name + "Unlit", item, Vector3.zero).AddComponent<GUITexture>();
        enter.audio = Clip(name + "Hover");
        enter.click = Clip(name + "Click");
        return enter;
    }
}
