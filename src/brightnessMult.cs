using UnityEngine;

public class brightnessMult : MonoBehaviour {
	public Light lightComp;
	public float multiplier=1;
	public float startInt=0.25f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The light's own intensity is overwritten every frame. lightComp is not read.
		light.intensity=startInt+multiplier*globals.brightness;
	}
}
