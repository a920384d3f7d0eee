/*
 * If locked, sets the hinge's limit max to 1 and freezes Z position.
 */
using UnityEngine;

public class LockedDoors : MonoBehaviour {

	public bool locked;

	void Start () {

		if (locked) {
						JointLimits x = new JointLimits ();
						x.max = 1;
						hingeJoint.limits = x;
						rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
				}
	}

}
