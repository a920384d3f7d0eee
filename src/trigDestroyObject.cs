/*
 * On start it destroys target and then removes this script.
 */
using UnityEngine;

public class trigDestroyObject : MonoBehaviour {
	public GameObject target;
	
	void Start () {
		Destroy(target);
		Destroy(this);
	}
}
