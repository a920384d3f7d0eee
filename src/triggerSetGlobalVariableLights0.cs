/*
 * A Controller entry adds one to globals.events[whichEvent] and then disables this script.
 */
using UnityEngine;

public class triggerSetGlobalVariableLights0 : MonoBehaviour {

	public int whichEvent = 0;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller") {
			globals.events[whichEvent] ++;
			enabled = false;
		}
	}
}
