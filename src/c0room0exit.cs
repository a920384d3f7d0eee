/*
 * When the Controller enters after `events[1]` is 1, activates the wall, hides "rooom1thingsV1"
 * and destroys this trigger so it fires once.
 */
using UnityEngine;

public class c0room0exit : MonoBehaviour {

	public GameObject wall;
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Controller" && globals.events[1] == 1){
			wall.SetActive(true);
			GameObject.Find("rooom1thingsV1").SetActive(false);
			Destroy(gameObject);
		}
	}
}
