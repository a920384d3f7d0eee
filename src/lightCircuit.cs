using UnityEngine;

/// <summary>
/// Turns off Flicker, makes the light white and fades it out, then removes the object.
/// </summary>
public class lightCircuit : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Flicker must be on this object; without it the cast yields null and the next line
		// throws.
		Flicker flick = (Flicker) GetComponent(typeof(Flicker));
		flick.enabled = false;
		
		light.color = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
		light.intensity = Mathf.Lerp(light.intensity, 0f, Time.deltaTime * 3f);
		
		// Lerp never reaches zero, so this threshold ends the fade.
		if (light.intensity < 0.01f) Destroy(gameObject);
	}
}
