/*
 * Fades the renderer's material in from transparent, holds it, then fades it out and destroys
 * targetDestroy. The timer selects the phase: fade in before time minus 0.75, hold until time,
 * fade out after.
 */
using UnityEngine;

public class disappearingObject : MonoBehaviour {

	public GameObject targetDestroy;

	private Color noTransparent;
	private Color transparent;
	
	private float timer = 0f;
	
	public float time = 1.75f;
	public float speed = 2f;
	
	// Use this for initialization
	void Start () {
		// Color built from three channels has alpha 1, so this is the fully opaque target.
		noTransparent = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b);
		transparent = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0f);
		renderer.material.color = transparent;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (timer < time - 0.75f) {
		// Each frame closes a Time.deltaTime * speed share of the gap. At 0.02 s frames and speed
		// 2, that is 4 percent.
		renderer.material.color = Color.Lerp(renderer.material.color, noTransparent, Time.deltaTime * speed);
		}
		else if (timer > time) {
		renderer.material.color = Color.Lerp(renderer.material.color, transparent, Time.deltaTime * (speed - 0.5f));
		
		// Lerp only nears zero alpha and never reaches it, so a small threshold ends the fade.
		if (renderer.material.color.a < 0.015f) {
		Destroy(targetDestroy);
		}
		}
	}
}
