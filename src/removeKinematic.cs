using UnityEngine;

public class removeKinematic : MonoBehaviour {
	public Rigidbody rig;
	// Use this for initialization
	void Start () {
		// Unfreezes the body at start so physics takes over.
		rig.isKinematic=false;
		
	}
}
