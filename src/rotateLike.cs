/*
 * Each frame copies the rotation of the camera on `target`. `target` must have a camera.
 */
using UnityEngine;

public class rotateLike : MonoBehaviour {

	public GameObject target;
	
	private void Start () {
	
	}

	private void Update () {
		transform.rotation = target.camera.transform.rotation;
	}
}
