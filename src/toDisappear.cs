/*
 * Takes the renderer's current colour as opaque and eases its alpha toward zero every frame. Once
 * the alpha drops below 0.025 it destroys targetDestroy.
 */
using UnityEngine;

public class toDisappear : MonoBehaviour {

	public GameObject targetDestroy;

	public Renderer rend;

	private Color noTransparent;
	private Color transparent;
	
	public float speed = 1f;
	
	// Use this for initialization
	void Start () {
		// rend falls back to this object's own renderer.
		if (!rend) rend = gameObject.renderer;
	
		noTransparent = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b);
		transparent = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, 0f);
		rend.material.color = noTransparent;
	}
	
	// Update is called once per frame
	void Update () {
		// At speed 1 and 0.02 s frames about 2 percent of the remaining alpha goes each frame, so
		// it takes roughly 180 frames to pass the threshold.
		rend.material.color = Color.Lerp(rend.material.color, transparent, Time.deltaTime * speed);
		
		if (rend.material.color.a < 0.025f) {
		Destroy(targetDestroy);
		}
	}
}
