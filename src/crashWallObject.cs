using UnityEngine;

public class crashWallObject : MonoBehaviour {
	private Transform startTransform;
	public Vector3 offset;
	public float speed = 18;

	private void Start () {
		// This keeps the Transform reference, not a copy, so the start point moves with the
		// object.
		startTransform = gameObject.transform;
	}
	
	private void Update () {
		Vector3 positionT = transform.localPosition;

		// Uses Time.time since load, not since this object appeared, as the lerp factor.
		positionT = Vector3.Lerp(startTransform.localPosition, startTransform.localPosition + offset, Time.time * speed);

		transform.localPosition = positionT;
	}
}
