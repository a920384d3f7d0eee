/*
 * Flickers a light: while burning, Perlin noise over time sets its intensity each frame and
 * jitters its position around one unit above the parent, until Extinguish stops this and turns the
 * light off.
 */
using UnityEngine;

public class FireLight : MonoBehaviour {
	
	private float rnd;
	private bool burning=true;
	
	void Start() {
		
		// A random offset up to 100 makes each fire sample a different stretch of noise, so fires
		// flicker out of step.
		rnd = Random.value * 100;	
	}
	
	void Update() {
		
		if(burning){
		light.intensity = 1.4f * Mathf.PerlinNoise(rnd + Time.time, rnd + 1 + Time.time * 1);
		float x = Mathf.PerlinNoise(rnd + Time.time * 2, rnd + 1 + Time.time * 2) - 0.5f;
		float y = Mathf.PerlinNoise(rnd + 2 + Time.time * 2, rnd + 3 + Time.time * 2) - 0.5f;
		float z = Mathf.PerlinNoise(rnd + 4 + Time.time * 2, rnd + 5 + Time.time * 2) - 0.5f;
		transform.localPosition = Vector3.up + new Vector3(x, y, z) * 1;
		}
	}
	
	public void Extinguish(){
		
		burning = false;
		light.enabled = false;
		
	}
}
