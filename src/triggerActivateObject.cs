/*
 * When a Controller enters and globals.events[ifEvent] equals ifValue, it activates every listed
 * object. It then deactivates its own object, so it fires once.
 */
using UnityEngine;

public class triggerActivateObject : MonoBehaviour {

	public int ifEvent = 0;
	public int ifValue = 0;

	public GameObject[] objs;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller" && globals.events[ifEvent] == ifValue) {
			foreach (GameObject obj in objs) {
				obj.SetActive(true);
			}
			
			gameObject.SetActive(false);
		}
	}
}
