/*
 * On start it pushes the alternate fog density and colour to the Controller's ConscLevel, then
 * removes this script.
 */
using UnityEngine;

public class setAltFog : MonoBehaviour {

	public float altDens = 1f;
	public Color altColor = Color.black;
	
	// Use this for initialization
	void Start () {
		ConscLevel consc = (ConscLevel) GameObject.FindWithTag("Controller").GetComponent(typeof(ConscLevel));
		consc.altFog = true;
		consc.altFogDens = altDens;
		consc.altFogCol = altColor;
		
		Destroy(this);
	}
}
