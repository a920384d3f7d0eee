/*
 * Jitters the object's scale in short random bursts, deeper and more frequent as the main camera's
 * field of view rises above 59. A per-frame alarm alternates between waiting and a burst, after
 * which the scale snaps back to 1.
 */
using UnityEngine;

public class Disturbution : MonoBehaviour {
	
	bool dist;
	float alarm;
	float consc;

	float startMin, startMax;

	Camera mainCamera;

	public float min = 0.975f, max = 1.0f, frequency = 0.1f, distSpeed = 1.25f;

	// Use this for initialization
	void Start () {
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").camera;
		startMin = min;
		startMax = max;
	}
	
	// Update is called once per frame
	void Update () {

		consc = mainCamera.fieldOfView - 59;

		float consc1 = consc / 950;
		float consc2 = consc / 650;

		min = startMin - consc1;
		max = startMax - consc1;

		if (dist) {

			alarm -= 0.1f * distSpeed;

			gameObject.transform.localScale = new Vector3(Random.Range (min, max), Random.Range (min, max), Random.Range (min, max));  
			
			if (alarm <= 0)
			{
				alarm = 0.5f;
				gameObject.transform.localScale = new Vector3(Random.Range (1.0f, 1.0f), Random.Range (1.0f, 1.0f), Random.Range (1.0f, 1.0f));  
				dist = false;				
			}
			
		} else {
		
			alarm -= 0.1f * frequency / 1.6f + consc2;
			
			if (alarm <= 0)
			{
			
				// At field of view 59, consc2 is 0, so each expired wait starts a burst with a 20%
				// chance.
				if ( Random.Range(0.0f, 1.0f) > (0.8f - consc2) )
				{
					dist = true;
					alarm = 1 + (consc / 425);
				}
				else
				{
					alarm = 0.5f;
				}
				
			}
			
		}

	}
}
