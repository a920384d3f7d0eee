using UnityEngine;

/// <summary>
/// Walks forward each frame and plays a random footstep on Step calls.
/// </summary>
public class shadowContMove : MonoBehaviour {
	
	public Animator an;
	public walkRotating wal;
	
	private AudioSource audio;
	public AudioClip[] steps;
	
	public float speed = 1f;
	
	public float volume = 1f;
	
	// Use this for initialization
	void Start () {
		// Half the time the figure also turns via walkRotating.
		if (wal && Random.Range(0f, 1f) > 0.5f) wal.enabled = true;
		
		audio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		audio.loop   = false;
		audio.volume = volume;
		audio.playOnAwake = false;
	}
	
	void Step () {
		// Integer Range excludes its maximum, so the index runs over every clip.
		audio.clip  = steps[Mathf.RoundToInt(Random.Range(0, steps.Length))];
		audio.pitch = Random.Range(0.8f, 1.2f);
		
		// This overrides the volume field set at start.
		audio.volume = Random.Range(0.5f, 0.65f);
		
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		an.SetFloat("Speed", speed * 100);
		
		Vector3 forwardit = transform.TransformDirection(Vector3.forward);
		// Movement is per frame, not scaled by deltaTime, so speed depends on frame rate.
		transform.localPosition += forwardit * speed;
	}
}
