/*
 * Adds an AudioSource to `target` and plays a random clip from `sounds` every `timerTo` seconds.
 * The timer starts at 0, so the first clip plays on the second frame.
 */
using UnityEngine;

public class alarmSound : MonoBehaviour {

	public AudioClip[] sounds;
	public float volume = 1;
	private float timer;
	public float timerTo;
	public GameObject target;
	
	private AudioSource audioSource;

	
	void Start () {
		audioSource = target.gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.playOnAwake = false;
		audioSource.clip = sounds[0];
		audioSource.loop = false;
		audioSource.volume = volume;
	}
	

	void Update () {
		if(timer < 0){
			// The integer Range excludes its upper bound, so the index runs from 0 to Length-1.
			int rnd = Mathf.RoundToInt(Random.Range(0, sounds.Length));	
			audioSource.clip = sounds[rnd];
			audioSource.Play();
			
			timer = timerTo;
		}
		else{
			timer -= Time.deltaTime;
		}
	}
}
