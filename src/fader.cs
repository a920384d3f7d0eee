/*
 * Moves a GUITexture's alpha by 0.01 per frame, up toward maxFade while fade is set and down
 * toward zero otherwise, and hides the texture at 0.01 or below.
 */
using UnityEngine;

public class fader : MonoBehaviour {
	
	public bool fade;
	public float maxFade = 0.6f;
	public GUITexture gui;
	
	[HideInInspector] public float alpha;
	
	// Use this for initialization
	void Start () {
		if (fade) {alpha = 0;}else{alpha = maxFade;}
	}
	
	// Update is called once per frame
	void Update () {
		if (fade && alpha < maxFade) {
			alpha += 0.01f;
		}
		
		if (fade == false && alpha > 0) {
			alpha -= 0.01f;
		}
		
		if (alpha > 0.01f) {
			gui.enabled = true;
		} else {
			gui.enabled = false;
		}
		
		Color c = gui.color;
		c.a = alpha;
		gui.color = c;
		
	}
}
