using UnityEngine;

/// <summary>
/// The arm's inverse kinematics. In LateUpdate it bends upperArm and forearm so that hand reaches
/// target, blended with the arm's start pose by transition: 1 reaches, and 0 leaves the pose alone.
/// myControll sets transition from the fire buttons; handsTargetsBack moves the target.
/// </summary>
public class IKLimbC : MonoBehaviour {

	public Transform upperArm, forearm, hand, target;
	[HideInInspector]
	public float transition = 0;

	Quaternion upperStart, foreStart;

	void Start () {
		upperStart = upperArm.localRotation;
		foreStart = forearm.localRotation;
	}

	void LateUpdate () {
		if (transition <= 0) return;

		upperArm.localRotation = upperStart;
		forearm.localRotation = foreStart;

		Vector3 shoulder = upperArm.position;
		float upperLength = Vector3.Distance(shoulder, forearm.position);
		float foreLength = Vector3.Distance(forearm.position, hand.position);
		Vector3 dir = (target.position - shoulder).normalized;
		// Out of reach the arm stretches toward the target; too near, it folds as far as it can.
		float reach = Mathf.Clamp(Vector3.Distance(target.position, shoulder), Mathf.Abs(upperLength - foreLength) + 0.001f, upperLength + foreLength - 0.001f);

		// The elbow stays on the side it bends to now, or hangs down when the arm is straight.
		Vector3 bend = forearm.position - shoulder;
		bend = bend - dir * Vector3.Dot(bend, dir);
		if (bend.magnitude < 0.0001f) bend = -Vector3.up - dir * Vector3.Dot(-Vector3.up, dir);
		// The law of cosines places the elbow.
		float along = (upperLength * upperLength - foreLength * foreLength + reach * reach) / (2 * reach);
		Vector3 elbow = shoulder + dir * along + bend.normalized * Mathf.Sqrt(Mathf.Max(0, upperLength * upperLength - along * along));

		upperArm.rotation = Quaternion.FromToRotation(forearm.position - shoulder, elbow - shoulder) * upperArm.rotation;
		forearm.rotation = Quaternion.FromToRotation(hand.position - forearm.position, shoulder + dir * reach - forearm.position) * forearm.rotation;

		upperArm.localRotation = Quaternion.Slerp(upperStart, upperArm.localRotation, transition);
		forearm.localRotation = Quaternion.Slerp(foreStart, forearm.localRotation, transition);
	}
}
