/*
 * Breaks a hinged object loose on start. It removes the hinge, frees the constraints and turns on
 * gravity so the object falls. It can also spawn a particle and play a one-shot sound.
 */
using UnityEngine;

public class setHingeBreak : MonoBehaviour {
	
	public GameObject target;
	
	public GameObject particle;
	
	public bool rotate180 = false;
	
	public AudioClip audio;
	private AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
		if (!target) target = gameObject;
		
		Destroy(target.hingeJoint);
		target.rigidbody.constraints = RigidbodyConstraints.None;
		target.rigidbody.useGravity = true;
		
		if (particle) {
			Quaternion rot = target.transform.rotation;
			
			if (rotate180) rot.eulerAngles = new Vector3(rot.eulerAngles.x, rot.eulerAngles.y + 180, rot.eulerAngles.z);
			
			// Spawned at this object's collider centre with the target's rotation, optionally
			// turned 180 degrees about y.
			Instantiate(particle, transform.collider.bounds.center, rot);
		}
		
		if (audio) {
		audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
		audioSource.playOnAwake = false;
		audioSource.volume = 3;
		audioSource.clip = audio;
		audioSource.loop = false;
		audioSource.Play();
		}
		
		// Only the script is removed; the AudioSource added above stays on the object and keeps
		// playing.
		Destroy(this);
	}
}
