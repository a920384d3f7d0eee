/*
 * Swings the object about X and Z by per-frame rotations that follow the sine of a frame-counted
 * time. Start pre-tilts it by -timeFactor/4, scaled by xFactor and zFactor.
 */
using UnityEngine;

public class Pendulum : MonoBehaviour {

	public float xFactor;


	float sin;

	public float factor = 2.5f, timeFactor = 1.5f, zFactor = 1.0f;

	float time = 0.5f;

	void Start () {
	
		float a = -timeFactor / 4;

		transform.Rotate(new Vector3(a * xFactor, 0, 0));
		transform.Rotate(new Vector3(0, 0, a * zFactor));
	}
	
	void Update () {
	
		time += 0.01f * timeFactor;
		sin = Mathf.Sin (time);

		float a = sin  / 100 * factor;

		transform.Rotate(new Vector3(a * xFactor, 0, 0));
		transform.Rotate(new Vector3(0, 0, a * zFactor));

	}

}
