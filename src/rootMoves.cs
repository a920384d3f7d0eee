using UnityEngine;

/// <summary>
/// A root that writhes once enabled: its local rotation swings about the start rotation by a sine
/// of time. afterSeeAction enables it on each child of a watched object.
/// </summary>
public class rootMoves : MonoBehaviour {

	public float speed = 2.0f;
	public float range = 10.0f;

	Quaternion startRot;

	void Start () {
		startRot = transform.localRotation;
	}

	void Update () {
		// range is the swing in degrees about the root's own x and z axes.
		float swing = Mathf.Sin(Time.time * speed) * range;
		transform.localRotation = startRot * Quaternion.Euler(swing, 0, -swing);
	}
}
