/*
 * Pushes the rigidbody once at start along one world axis, with its strength randomly jittered.
 */
using UnityEngine;

public class StartForce : MonoBehaviour {
	public float power;
	public enum  axis{X,Y,Z};
	public axis dir = axis.Z;
	// Use this for initialization
	void Start () {
		// The jitter is up to a tenth either way, so a power of 50 becomes 45 to 55.
		power+=Random.Range(-power/10, power/10);
		switch (dir) {
		case axis.X:
			rigidbody.AddForce(new Vector3(power,0,0));
			break;
		case axis.Y:
			rigidbody.AddForce(new Vector3(0,power,0));
			break;
		case axis.Z:
			rigidbody.AddForce(new Vector3(0,0,power));
			break;
		default:
			break;
		}
	}
}
