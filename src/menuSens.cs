/*
 * Hover-fade menu button that plays a click on a left click and moves globals.sensitivity by 0.5
 * in the direction given by id. Clicks count only while the button is hovered and menuControll.go
 * is 0. The fade uses a fixed per-frame factor, and the hover sound source is created only when
 * both clips are set.
 */
using UnityEngine;

public class menuSens : MonoBehaviour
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
        // Leaving the button is ignored while menuControll.go is nonzero, so enter can stay true
        // and the highlight stays lit.
        if (menuControll.go == 0)
            enter = false;
    }
    void Update()
    {
        if (enter)
        {
            gui.color = Color.Lerp(gui.color, noTransparent, 0.1f);
            guiUn.color = Color.Lerp(guiUn.color, transparent, 0.1f);
        }
        else
        {
            gui.color = Color.Lerp(gui.color, transparent, 0.1f);
            guiUn.color = Color.Lerp(guiUn.color, noTransparent, 0.1f);
        }
        if (menuControll.go == 0)
            if (enter)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (audio && click)
                    {
                        audioSource.clip = click;
                        audioSource.Play();
                    }
                    switch (id)
                    {
                        // The limits are tested before stepping: from 1.5, MINUS gives 1 and then
                        // stops, and from 14.5, PLUS gives 15 and then stops.
                        case idt.MINUS: if (globals.sensitivity > 1)
                                globals.sensitivity -= 0.5f;
                            break;
                        case idt.PLUS: if (globals.sensitivity < 15)
                                globals.sensitivity += 0.5f;
                            break;
                    }
                }
            }
    }
}
