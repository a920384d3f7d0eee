using UnityEngine;

/// <summary>
/// Holds target and force values but does nothing itself.
/// </summary>
public class triggerForce : MonoBehaviour {

	public GameObject target;

	public Vector3 forces = Vector3.zero;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
