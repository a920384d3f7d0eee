/*
 * This is the same hover-fade button as the audio and sensitivity controls, but it steps
 * brightness through globals.setBrightness, with checks at -0.35 and 1. Holding the left button
 * applies a step of 0.014 every frame, while a right click applies a single step of 0.05; both can
 * fire in the same frame. The fade here is scaled by frame time instead of a fixed per-frame
 * factor.
 */
using UnityEngine;

public class menuBrightness : MonoBehaviour
{
    public GUITexture gui;
    public GUITexture guiUn;
    public enum idt
    {
        PLUS,
        MINUS
    }
    public idt id;
    public AudioClip audio;
    public AudioClip click;
    private bool enter;
    private Color transparent;
    private Color noTransparent;
    private AudioSource audioSource;
    void Start()
    {
        enter = false;
        menuControll.go = 0;
        transparent = new Color(1, 1, 1, 0.01f);
        noTransparent = new Color(1, 1, 1, 0.5f);
        if (audio && click)
        {
            audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
            audioSource.playOnAwake = false;
            audioSource.clip = audio;
            audioSource.loop = false;
        }
    }
    void OnMouseEnter()
    {
        if (menuControll.go == 0)
        {
            enter = true;
            if (audio && click)
            {
                audioSource.clip = audio;
                audioSource.Play();
            }
        }
    }
    void OnMouseExit()
    {
        if (menuControll.go == 0)
            enter = false;
    }
    void Update()
    {
        if (enter)
        {
            // At 60 frames per second the factor is about 0.18. Below about 11 frames per second
            // it exceeds 1, and Color.Lerp clamps it, so the colour snaps straight to its target.
            gui.color = Color.Lerp(gui.color, noTransparent, Time.deltaTime * 11);
            guiUn.color = Color.Lerp(guiUn.color, transparent, Time.deltaTime * 11);
        }
        else
        {
            gui.color = Color.Lerp(gui.color, transparent, Time.deltaTime * 11);
            guiUn.color = Color.Lerp(guiUn.color, noTransparent, Time.deltaTime * 11);
        }
        if (menuControll.go == 0)
            if (enter)
            {
                // GetMouseButton is true on every frame the button is held, so the click sound
                // restarts and the step repeats each frame: holding PLUS for 30 frames from 0 adds
                // about 0.42.
                if (Input.GetMouseButton(0))
                {
                    if (audio && click)
                    {
                        audioSource.clip = click;
                        audioSource.Play();
                    }
                    switch (id)
                    {
                        case idt.MINUS: if (globals.brightness > -0.35)
                                globals.setBrightness(globals.brightness - 0.014f);
                            break;
                        case idt.PLUS: if (globals.brightness < 1)
                                globals.setBrightness(globals.brightness + 0.014f);
                            break;
                    }
                }
                // This fires only on the frame the right button goes down, giving a single coarser
                // step.
                if (Input.GetMouseButtonDown(1))
                {
                    if (audio && click)
                    {
                        audioSource.clip = click;
                        audioSource.Play();
                    }
                    switch (id)
                    {
                        case idt.MINUS: if (globals.brightness > -0.35)
                                globals.setBrightness(globals.brightness - 0.05f);
                            break;
                        case idt.PLUS: if (globals.brightness < 1)
                                globals.setBrightness(globals.brightness + 0.05f);
                            break;
                    }
                }
            }
    }
}
