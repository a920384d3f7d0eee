/*
 * The reverse of the fade-out: it starts the material fully transparent and eases the alpha toward
 * 1. The script is removed once the alpha exceeds 0.975.
 */
using UnityEngine;

public class unDisappear : MonoBehaviour {

	public Renderer rend;

	private Color noTransparent;
	private Color transparent;
	
	public float speed = 1f;
	
	// Use this for initialization
	void Start () {
		if (!rend) rend = gameObject.renderer;
	
		noTransparent = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b);
		transparent = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, 0f);
		rend.material.color = transparent;
	}
	
	// Update is called once per frame
	void Update () {
		rend.material.color = Color.Lerp(rend.material.color, noTransparent, Time.deltaTime * speed);
		
		// Only the script goes; the colour stays just short of fully opaque.
		if (rend.material.color.a > 0.975f) Destroy(this);
	}
}
