/*
 * When a Controller enters and globals.events[ifEvent] equals ifValue, it disables the listed
 * behaviours. It then deactivates its own object.
 */
using UnityEngine;

public class triggerDeactivateComponents : MonoBehaviour {

	public int ifEvent = 0;
	public int ifValue = 0;

	public Behaviour[] components;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller" && globals.events[ifEvent] == ifValue) {
			foreach (Behaviour component in components) {
				component.enabled = false;
			}
			
			gameObject.SetActive(false);
		}
	}
}
