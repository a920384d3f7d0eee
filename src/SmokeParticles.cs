/*
 * On start, plays one randomly chosen extinguish clip through the attached audio.
 */
using UnityEngine;

public class SmokeParticles : MonoBehaviour {
	
	public AudioClip[] extinguishSounds;
	
	void Start(){
		
		
		audio.clip = extinguishSounds[Random.Range(0, extinguishSounds.Length)];
		audio.Play();
	}
}
