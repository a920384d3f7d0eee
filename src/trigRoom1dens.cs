/*
 * Holds the assigned alternate fog on the given ConscLevel while a Controller is inside the
 * trigger. It clears the fog on exit.
 */
using UnityEngine;

public class trigRoom1dens : MonoBehaviour {
	public ConscLevel consc;
	
	public float newDensity = 0.005f;
	public Color newColor = Color.black;
	
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Controller") {
			consc.altFog = true;
			consc.altFogDens = newDensity;
			consc.altFogCol = newColor;
		}
	}
	
	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Controller") {
			consc.altFog = false;
		}
	}
}
