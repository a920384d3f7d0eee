/*
 * Each Controller entry writes value into globals.events[whichEvent]; the trigger stays active, so
 * repeat entries rewrite it.
 */
using UnityEngine;

public class triggerSetGlobalVariable : MonoBehaviour {

	public int whichEvent = 0;
	public int value = 0;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller") {
			globals.events[whichEvent] = value;
		}
	}
}
