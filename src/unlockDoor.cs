/*
 * Replaces the hinge limits with a fresh JointLimits whose only set value is max 110. It frees all
 * rigidbody constraints, then removes itself.
 */
using UnityEngine;

public class unlockDoor : MonoBehaviour {
	public GameObject targetDoors;

	// Use this for initialization
	void Start () {
		if (!targetDoors) targetDoors = gameObject;
		
		JointLimits jointLimits = new JointLimits();
		jointLimits.max = 110;
		targetDoors.hingeJoint.limits = jointLimits;
		targetDoors.rigidbody.constraints = RigidbodyConstraints.None;
		
		Destroy(this);
	}
}
