/*
 * Plays `audio` once from a new AudioSource as soon as the object starts, including when it is
 * first activated.
 */
using UnityEngine;

public class triggeredSound : MonoBehaviour {

	public AudioClip audio;
	
	private AudioSource audioSource;

	private void Start () {
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.playOnAwake = false;
		audioSource.clip = audio;
		audioSource.loop = false;
		audioSource.Play();
	}
}
