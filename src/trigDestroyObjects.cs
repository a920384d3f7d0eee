/*
 * When a Controller enters and globals.events[ifEvent] equals ifValue, it destroys every listed
 * object. The trigger itself stays in place.
 */
using UnityEngine;

public class trigDestroyObjects : MonoBehaviour {

	public GameObject[] objs;
	
	public int ifEvent = 0;
	public int ifValue = 0;
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller" && globals.events[ifEvent] == ifValue) {
			foreach (GameObject obj in objs) {
				Destroy(obj);
			}
		}
	}
}
