using UnityEngine;

/// <summary>
/// Walks forward each frame; Step plays a random quiet footstep.
/// </summary>
public class walkingMonk : MonoBehaviour {
	
	public Animator an;
	
	private AudioSource audio;
	public AudioClip[] steps;
	
	public float speed = 1f;
	
	// Use this for initialization
	void Start () {
		an.SetInteger("State", 0);
		
		audio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		
		audio.loop   = false;
		audio.playOnAwake = false;
	}
	
	void Step () {
		// Integer Range excludes its maximum, so the index runs over every clip.
		audio.clip  = steps[Mathf.RoundToInt(Random.Range(0, steps.Length))];
		audio.pitch = Random.Range(0.8f, 1.2f);
		audio.volume = Random.Range(0.3f, 0.45f);
		
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 forwardit = transform.TransformDirection(Vector3.forward);
		// speed is in units per second.
		transform.localPosition += forwardit * speed * Time.deltaTime;
	}
}
