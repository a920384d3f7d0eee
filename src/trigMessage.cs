/*
 * Counts Controller entries and shows the message on entry count + 1. For example, count 2 shows
 * it on the third entry, then the trigger object is destroyed.
 */
using UnityEngine;

public class trigMessage : MonoBehaviour {

	public string message = "";
	
	public int count = 0;
	int counter = 0;

	public float seeTimer = 3f;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Controller") {
			counter ++;
		
			if (counter > count) {
			pickTextControll.text = message;
			pickTextControll.see = seeTimer;
			Destroy(gameObject);
			}
		}
	}
}
