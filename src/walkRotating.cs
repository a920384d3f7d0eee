using UnityEngine;

/// <summary>
/// Each frame eases euler angles toward angle.
/// </summary>
public class walkRotating : MonoBehaviour {

	public Vector3 angle;
	
	public float speed = 5f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Lerps the rotation itself, so it turns the short way across the 0 and 360 wrap.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(angle), Time.deltaTime * speed);
	}
}
