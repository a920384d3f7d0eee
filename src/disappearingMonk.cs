/*
 * Starts the material fully transparent, fades it in during the first second and holds it. After
 * 1.75 s it fades out, destroying `targetDestroy` once alpha drops below 0.01.
 */
using UnityEngine;

public class disappearingMonk : MonoBehaviour {
	public GameObject targetDestroy;

	private Color noTransparent;
	private Color transparent;
	private float timer;

	private void Start () {
		// The three-argument Color has an alpha of 1.
		noTransparent = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b);
		transparent = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0);
		renderer.material.color = transparent;
	}
	
	private void Update () {

		timer += Time.deltaTime;

		if(timer < 1){
			renderer.material.color = Color.Lerp(renderer.material.color, noTransparent,  Time.deltaTime * 2);
		}
		else if(timer > 1.75f){
			renderer.material.color = Color.Lerp(renderer.material.color, transparent,  Time.deltaTime * 1.5f);
			if(renderer.material.color.a < 0.01f){
				Destroy(targetDestroy);
			}
		}
	}
}
