/*
 * Plays the clip indexed by globals.progr. When that clip differs from the current one, the volume
 * fades toward 0, the new clip starts once the volume is at or below 0.005, and the volume then
 * eases back toward 0.25.
 */
using UnityEngine;

public class musicControll : MonoBehaviour
{

    public AudioSource source;
    public AudioClip[] clips;

    private bool fade;

    void Start()
    {
        fade = false;
    }

    void Update()
    {
        if (clips[globals.progr] != source.audio.clip)
        {
            fade = true;
        }
        if (fade)
        {
            source.audio.volume = Mathf.Lerp(source.audio.volume, 0, Time.deltaTime * 2);
            if (source.audio.volume <= 0.005f)
            {
                source.audio.clip = clips[globals.progr];
                source.Play();
                fade = false;
            }
        }
        else
        {
            source.audio.volume = Mathf.Lerp(source.audio.volume, 0.25f, Time.deltaTime * 2);
        }
    }
}
