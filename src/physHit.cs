/*
 * Plays a random clip from `sounds`, pitched between 0.85 and 1.1, when a collision's relative
 * speed is above 3.
 */
using UnityEngine;

public class physHit : MonoBehaviour {

	public AudioClip[] sounds;
	public float volume = 0.5f;
	private AudioSource audioSource;
	
	private void Start () {	
		audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.playOnAwake = false;
		audioSource.volume = volume;
	}

	private void OnCollisionEnter (Collision info) {
		if(info.relativeVelocity.magnitude > 3){
			// The integer Range excludes its upper bound, so any clip can be chosen.
			audioSource.clip = sounds[Mathf.RoundToInt(Random.Range(0, sounds.Length))];
			audioSource.pitch = Random.Range(0.85f, 1.1f);
			
			// PlayOneShot lets hits overlap instead of cutting each other off.
			audioSource.PlayOneShot(audioSource.clip);
		}
	}
}
