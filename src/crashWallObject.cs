using UnityEngine;

public class crashWallObject : MonoBehaviour {
	private Vector3 startPosition;
	public Vector3 offset;
	public float speed = 18;

	private void Start () {
		// A copy of the start position, so the wall moves from there to start + offset.
		startPosition = gameObject.transform.localPosition;
	}
	
	private void Update () {
		Vector3 positionT = transform.localPosition;

		// Uses Time.time since load, not since this object appeared, as the lerp factor.
		positionT = Vector3.Lerp(startPosition, startPosition + offset, Time.time * speed);

		transform.localPosition = positionT;
	}
}
