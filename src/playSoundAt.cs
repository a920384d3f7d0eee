/*
 * On start adds an AudioSource to `target` and plays `audio` once at `volume`. The sound sits on
 * `target`, not on this object.
 */
using UnityEngine;

public class playSoundAt : MonoBehaviour {

	public AudioClip audio;
	public float volume = 1;
	public GameObject target;

	private AudioSource audioSource;

	private void Start () {
		audioSource = target.gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.playOnAwake = false;
		audioSource.clip = audio;
		audioSource.loop = false;
		audioSource.volume = volume;
		audioSource.Play();
	}
}
