/*
 * Breaks a hinged door under hard hits: each collision faster than 8 subtracts its relative speed
 * from durability, and once below zero the hinge is removed, the body falls free, optional
 * particles and sound spawn, and the script removes itself.
 */
using UnityEngine;


public class breakAbleDoor : MonoBehaviour {
	
	public float durability=80;
	public AudioClip audio;
	AudioSource audioSource;
	public GameObject particle;
	public bool rotate180;
	
	void OnCollisionEnter (Collision other) {
		
		
		if(other.relativeVelocity.magnitude>8){
			
			durability-=other.relativeVelocity.magnitude;
			
			if(durability<0){
				Destroy(gameObject.hingeJoint);
				// Zero clears every position and rotation freeze.
				gameObject.rigidbody.constraints=0;
				gameObject.rigidbody.useGravity=true;
				
				if(particle){			
					Quaternion rot=gameObject.transform.rotation;
					if(rotate180){
						rot.eulerAngles=new Vector3(rot.eulerAngles.x,rot.eulerAngles.y+180,rot.eulerAngles.z);
					}
					
					//put particle on the place of brak
					Instantiate(particle,collider.bounds.center,rot);
					
				}
				
				
				
				
				
				if(audio){
					audioSource=gameObject.AddComponent("AudioSource") as AudioSource;
					audioSource.playOnAwake=false;
					
					audioSource.volume=1;
					audioSource.clip=audio;
					audioSource.loop=false;
					audioSource.Play();
				}
				
				Destroy(this);
			}
		}
	}
}
