 /*
  * On start, scales every child particle system by the multiplier, then clears and replays each
  * one.
  */
 using UnityEngine;

public class ParticleSystemMultiplier : MonoBehaviour {
	
	public float multiplier = 1;
	
	void Start(){
		
		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
		
		foreach(ParticleSystem system in systems){
			system.startSize *= multiplier;
			system.startSpeed *= multiplier;
			// A halfway lerp averages with 1, so multiplier 3 scales lifetime by 2.
			system.startLifetime *= Mathf.Lerp(multiplier, 1, 0.5f);
			system.Clear();
			system.Play();
		}
	}
}
