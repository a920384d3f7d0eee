/*
 * Eases the light's intensity toward a random target in lightIntensity by 5% × factor of the gap
 * per frame. The target is redrawn when a countdown from alarmRange, drained three per second,
 * drops below zero.
 */
using UnityEngine;

public class Flicker : MonoBehaviour {

	float newIntensity;
	float Intensity = 1;
	public Vector2 lightIntensity = new Vector2(0.5f, 1.25f);
	public Vector2 alarmRange = new Vector2(0.5f, 1.1f);
	public float factor = 3;
	float alarm = 1;

	void Start () {
		newIntensity = Random.Range(lightIntensity.x, lightIntensity.y);
	}
	
	void Update () {

		Intensity += (newIntensity - Intensity) * 0.05f * factor;

		gameObject.light.intensity = Intensity;

		if (alarm < 0) {
			newIntensity = Random.Range(lightIntensity.x, lightIntensity.y);
			alarm = Random.Range(alarmRange.x, alarmRange.y);
		} else {
			alarm -= Time.deltaTime * 3 ;
		}

	}

}
