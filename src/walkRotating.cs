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
		// Component-wise Lerp on euler angles can spin the long way across the 0 and 360 wrap.
		transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, angle, Time.deltaTime * speed);
	}
}
