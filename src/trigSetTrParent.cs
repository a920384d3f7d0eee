using UnityEngine;

/// <summary>
/// Reparents target at start, then removes itself.
/// </summary>
public class trigSetTrParent : MonoBehaviour {

	public Transform target;
	public Transform parent;
	
	// Use this for initialization
	void Start () {
		target.parent = parent;
		Destroy(this);
	}
}
