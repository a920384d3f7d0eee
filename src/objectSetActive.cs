using UnityEngine;

/// <summary>
/// Applies activate to target once at start; target must be assigned.
/// </summary>
public class objectSetActive : MonoBehaviour {

	public GameObject target;
	
	public bool activate = false;
	
	// Use this for initialization
	void Start () {
		target.SetActive(activate);
	}
}
