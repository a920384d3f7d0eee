/*
 * Any collider entering deactivates this object; there is no tag check.
 */
using UnityEngine;

public class triggerAddComponent : MonoBehaviour {
	public Behaviour components;
	public GameObject target;
	
	void OnTriggerEnter () {
		gameObject.SetActive(false);
	}
}
