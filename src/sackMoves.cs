/*
 * Once saw.seeCounter passes 1.25, it enables every listed behaviour except the last, which it
 * disables, then switches itself off.
 */
using UnityEngine;

public class sackMoves : MonoBehaviour {
	public SawableObject saw;
	
	public Behaviour[] components;
	
	// Update is called once per frame
	void Update () {
		if (saw.seeCounter > 1.25f) {
			for (int i = 0; i < components.Length; i++) {
				components[i].enabled = true;
			}
			
			components[components.Length - 1].enabled = false;
			
			enabled = false;
		}
	}
}
