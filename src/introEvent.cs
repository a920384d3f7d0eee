/*
 * Fires once when a Controller-tagged collider enters. It turns on black, full-density alternate
 * fog on ConscLevel. After a 0.25 s delay it plays the clip on the HUD's AudioSource, clears the
 * fog and swaps the object sets, then destroys itself.
 */
using UnityEngine;

public class introEvent : MonoBehaviour {

	public GameObject[] toActivate;
	public GameObject[] toDeactivate;
	public AudioClip audio;

	private int Event = 0;
	private ConscLevel consc;
	
	float alarm = 0.25f;
	
	// Use this for initialization
	void Start () {
		consc = (ConscLevel) GameObject.FindWithTag("Controller").GetComponent(typeof(ConscLevel));
	}
	
	// Update is called once per frame
	void Update () {
		if (Event == 1) {
			alarm -= Time.deltaTime;
			
			if (alarm < 0) {
				// This local shadows the clip field, so the field is reached as this.audio below.
				AudioSource audio = (AudioSource) GameObject.FindWithTag("HUD").GetComponent(typeof(AudioSource));
				
				audio.clip = this.audio;
				audio.Play();
			
				consc.altFog = false;
				
				for (int i = 0; i < toDeactivate.Length; i++) toDeactivate[i].SetActive(false);
				for (int i = 0; i < toActivate.Length; i++)   toActivate[i].SetActive(true);
				
				Destroy(gameObject);
			}	
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller") {
			Event = 1;
			consc.altFog = true;
			consc.altFogCol = Color.black;
			consc.altFogDens = 1f;
			
			// Removing the trigger collider stops a second entry from restarting the sequence.
			Destroy(gameObject.GetComponent(typeof(BoxCollider)));
		}
	}
}
