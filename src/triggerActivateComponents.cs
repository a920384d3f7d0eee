/*
 * Enables the listed behaviours and then deactivates this trigger's object, so it acts once. The
 * gate is globals.events[ifEvent] equalling ifValue. It acts either at start when doOnStart is
 * set, or when a Controller enters.
 */
using UnityEngine;

public class triggerActivateComponents : MonoBehaviour {

	public int ifEvent = 0;
	public int ifValue = 0;

	public Behaviour[] components;
	
	public bool doOnStart = false;
	
	void Start () {
		if (doOnStart == true && globals.events[ifEvent] == ifValue) {
		foreach (Behaviour component in components) {
			component.enabled = true;
		}
		
		gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller" && globals.events[ifEvent] == ifValue) {
			foreach (Behaviour component in components) {
				component.enabled = true;
			}
			
			// Deactivating the object stops further trigger messages.
			gameObject.SetActive(false);
		}
	}
}
