using UnityEngine;

/// <summary>
/// Sets alternate fog on the controller once at start, then removes itself.
/// </summary>
public class setAltFog : MonoBehaviour {

	public float altDens = 1f;
	public Color altColor = Color.black;
	
	// Use this for initialization
	void Start () {
		GameObject CONTROLL = GameObject.FindWithTag("Controller");
		ConscLevel consc = (ConscLevel) CONTROLL.GetComponent(typeof(ConscLevel));
		consc.altFog = true;
		consc.altFogDens = altDens;
		consc.altFogCol = altColor;
		
		Destroy(this);
	}
}
