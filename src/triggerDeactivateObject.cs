/*
 * Deactivates the listed objects, then its own object, when globals.events[ifEvent] equals
 * ifValue. It does this either at start when doOnStart is set, or on a Controller entry.
 */
using UnityEngine;

public class triggerDeactivateObject : MonoBehaviour {

	public int ifEvent = 0;
	public int ifValue = 0;
	
	public GameObject[] objs;
	
	public bool doOnStart = false;
	
	void Start () {
		if (doOnStart == true && globals.events[ifEvent] == ifValue) {
			foreach (GameObject obj in objs) {
				obj.SetActive(false);
			}
			
			// Turning its own object off keeps the entry path from running again.
			gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller" && globals.events[ifEvent] == ifValue) {
			foreach (GameObject obj in objs) {
				obj.SetActive(false);
			}
			
			gameObject.SetActive(false);
		}
	}
}
