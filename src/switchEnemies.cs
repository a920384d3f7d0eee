/*
 * Toggles globals.adrenaline and ConscLevel.enemies, and makes the alternate fog follow enemies.
 * When enemies turns on, the fog is black at density 0.035. The script then removes itself.
 */
using UnityEngine;

public class switchEnemies : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		globals.adrenaline = !globals.adrenaline;
		
		ConscLevel consc = (ConscLevel) GameObject.FindGameObjectWithTag("Controller").GetComponent(typeof(ConscLevel));
		consc.enemies = !consc.enemies;
		
		consc.altFog = consc.enemies;
		
		if (consc.altFog == true) {
		consc.altFogCol = Color.black;
		consc.altFogDens = 0.035f;
		}
		
		Destroy(this);
	}
}
