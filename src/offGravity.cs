using UnityEngine;

/// <summary>
/// Disables gravity on target once; target needs a rigidbody.
/// </summary>
public class offGravity : MonoBehaviour {

	public GameObject target;

	// Use this for initialization
	void Start () {
		target.rigidbody.useGravity = false;
	}
}
