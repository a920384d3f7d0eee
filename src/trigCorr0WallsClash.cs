/*
 * A Controller entering while globals.events[3] is 0 plays a clip and starts the walls closing.
 * Update shrinks the z scale by 0.1 per frame and marks the player dead once it falls below 0.4.
 * OnPlayerRespawn restores the walls, clears the flags and zeroes round.badPower.
 */
using UnityEngine;

public class trigCorr0WallsClash : MonoBehaviour {

	public AudioClip audio;

	private bool clash = false;
	private bool shot = false;
	
	private ConscLevel consc;
	private RoundField round;
	private int clashes = 0;
	
	private float alarm = 1f;
	
	// Use this for initialization
	void Start () {
		clashes = 0;
		
		consc = (ConscLevel) GameObject.FindGameObjectWithTag("Controller").GetComponent(typeof(ConscLevel));
		round = (RoundField) GameObject.Find("HUD").GetComponent(typeof(RoundField));
	}
	
	// Update is called once per frame
	void Update () {
		if (clash == true) {
			Vector3 newScale = transform.localScale;
			
			// From a scale of 1 the walls reach about 0.3 after seven frames, which is the first
			// value under 0.4, and they stop shrinking near 0.2.
			if (newScale.z > 0.2f) newScale.z -= 0.1f;
			
			if (newScale.z < 0.4f) {
				// shot limits each closing to one death and one increment; clashes is not reset on
				// respawn, so it counts deaths across attempts.
				if (shot == false) {
					clashes ++;
					ConscLevel.DEAD = true;
				}
					
				shot = true;
			}
			transform.localScale = newScale;
			
			// The hint is reposted every frame while the walls are closed on the third and fourth
			// deaths.
			if (clashes >= 3 && clashes < 5) {
				pickTextControll.text = "'Nothing is constant...'";
				pickTextControll.see = 2.5f;
			}
		}
	}
	
	void OnPlayerRespawn () {
		shot = false;
		clash = false;
		
		round.badPower = 0;

		transform.localScale = Vector3.one;
	}
	
	void OnTriggerEnter (Collider other) {
		if (globals.events[3] == 0 && other.tag == "Controller") {
			globals.audioSource.clip = audio;
			globals.audioSource.volume = 1.1f;
			globals.audioSource.Play();
			clash = true;
		}
	}
}
