/*
 * Turns the object by fixed degrees each frame, not per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {

	public float xSpeed, ySpeed, zSpeed;

	void Start () {
	
	}
	
	void Update () {

		transform.Rotate (new Vector3 (xSpeed, ySpeed, zSpeed));

	}
}
