/*
 * Every two-thirds of a second it flips between turning and holding still; while turning it slerps
 * to face directly away from the object tagged Player.
 */
using UnityEngine;

public class Eyer : MonoBehaviour {

	GameObject target;
	Vector3 targetPoint;
	Quaternion targetRotation;

	bool rotating;

	float alarm = 1.0f;

	void Start () {

		target = GameObject.FindWithTag("Player");

	}
	
	void Update () {

		alarm -= Time.deltaTime * 1.5f;

		if (alarm < 0) {
			rotating = !rotating;
			alarm = 1.0f;
		}

		if (rotating) {

			targetPoint = target.transform.position - transform.position;
			targetRotation = Quaternion.LookRotation (-targetPoint, Vector3.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 25f);

		}
	
	}


}
