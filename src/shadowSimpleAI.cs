using UnityEngine;

/// <summary>
/// Moves an enemy every frame. After a 1.5 second delay it turns toward the Controller, sets its
/// ConscObject power by distance, and picks animation state and speed by whether it is seen. Step
/// plays a random footstep clip at a random pitch and volume.
/// </summary>
public class shadowSimpleAI : MonoBehaviour {
	private float speed;
	public Animator an;
	private GameObject target;
	private AudioSource audio;
	private ConscObject consc;
	public AudioClip[] steps;
	private float alarm=0;

	void Start () {
		speed=2.45f;
		audio=(AudioSource)gameObject.AddComponent(typeof(AudioSource));
		consc=(ConscObject)gameObject.GetComponent(typeof(ConscObject));
		audio.loop=false;
		audio.playOnAwake=false;
		alarm=0;
		target = GameObject.FindWithTag("Controller");
	}
	void Step(){
		audio.clip=steps[Mathf.RoundToInt(Random.Range(0, steps.Length))];
		audio.pitch=Random.Range(0.3f, 0.6f);
		audio.volume=Random.Range(0.5f, 0.65f);
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		// Moving against forward works together with LookRotation on -dir below: the back of the
		// object faces the target, so this motion heads toward it.
		transform.localPosition -= forward*speed*Time.deltaTime;
		alarm+=Time.deltaTime;
		if (alarm>1.5){
			if (consc.distanceToPlayer<3){
				consc.power=10;
			} else {
				consc.power=0.35f;
			}
			if (consc.see){
				an.SetInteger("State",2);	
				speed = 14.5f;
			} else {
				an.SetInteger("State",1);
				speed=2.5f;
			}
			Vector3 dir = target.transform.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(-dir, Vector3.up);
			// Smoothly rotate towards the target point.
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 13);
		}
		
	}
}
