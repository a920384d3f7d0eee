/*
 * Fires a number of pulses set by repeats. Each pulse plays the clip, pushes the target's
 * rigidbody by force, and can spawn a particle. The pulses are spaced by timeTo plus a random
 * extra of up to variation seconds.
 */
using UnityEngine;

public class timeredForceSound : MonoBehaviour {

	public GameObject target;
	
	public Vector3 force = new Vector3(7500f, 500f, 500f);
	
	public AudioClip audio;
	private AudioSource audioSource;
	
	public GameObject particle;
	
	public bool rotate180 = false;
	
	public float timeTo = 0.6f;
	private float timer;
	
	public int repeats = 3;
	
	public float variation = 0.14f;
	
	public Behaviour lastWish;
	
	// Use this for initialization
	void Start () {
		if (!target) target = gameObject;
		
		if (audio) {
		audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
		audioSource.playOnAwake = false;
		audioSource.clip = audio;
		audioSource.loop = false;
		}
		
		// A zero timer makes the first pulse land on the first Update.
		timer = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (timer <= 0) {
			if (repeats > 0) {
				if (audio)  						audioSource.Play();
				if (target.rigidbody)  				target.rigidbody.AddForce(force);
				
				if (particle) {
					Quaternion rot = target.transform.rotation;
					
					if (rotate180) rot.eulerAngles = new Vector3(rot.eulerAngles.x, rot.eulerAngles.y + 180, rot.eulerAngles.z);
					
					Instantiate(particle, transform.collider.bounds.center, rot);
				}
				
				// With the defaults the gaps are between 0.6 and 0.74 s, so three pulses span at
				// most about 1.5 s.
				timer = timeTo  + Random.Range(0, variation);
				repeats --;
			}
			else {
				// After the last pulse lastWish flips once; repeats then drops below 0 and the script
				// stops.
				if (lastWish && repeats == 0) {
					lastWish.enabled = !lastWish.enabled;
				}
				repeats --;
				if (repeats < 0) {
					enabled = false;
				}
			}
		}
		else {
			// The countdown runs only here, so after the last pulse the final gap still has to
			// elapse before lastWish is reached. If repeats starts at 0, no pulse fires and
			// lastWish flips on the first Update.
			timer -= Time.deltaTime;
		}
	}
}
