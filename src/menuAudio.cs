/*
 * Turns a hovered menu button into a volume control: hovering fades the highlight texture in and
 * the plain one out, and a left click plays a click and moves globals.audioVolume by 0.05 in the
 * direction given by id. Hover and click only take effect while menuControll.go is 0, which Start
 * resets.
 */
using UnityEngine;

public class menuAudio : MonoBehaviour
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
    /// <summary>
    /// The sound source is created only when both clips are assigned, and every later use checks
    /// the same condition, so a button with a missing clip stays silent.
    /// </summary>
    void Start()
    {
        enter = false;
        menuControll.go = 0;
        transparent = new Color(1, 1, 1, 0.01f);
        noTransparent = new Color(1, 1, 1, 0.5f);
             if(audio && click)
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
            // A fixed factor of 0.1 per frame closes a tenth of the remaining gap each frame. For
            // example, alpha moving from 0.01 toward 0.5 reaches about 0.059 after one frame, so
            // the fade speed follows the frame rate.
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
                        case idt.MINUS: if (globals.audioVolume > 0)
                                globals.audioVolume -= 0.05f;
                            break;
                        case idt.PLUS: if (globals.audioVolume < 1)
                                globals.audioVolume += 0.05f;
                            break;
                    }
                }
            }
    }
}
