/*
 * Mirrors the main camera's field of view each frame, and its local rotation too when all is set.
 */
using UnityEngine;

public class cameraChild : MonoBehaviour {

	private GameObject cam;
	public bool all=false;
	void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		camera.fieldOfView = cam.camera.fieldOfView;
		if (all)
			camera.transform.localRotation = cam.transform.localRotation;
	}
}
