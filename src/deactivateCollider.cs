using UnityEngine;

public class deactivateCollider : MonoBehaviour { //to optimize, disable colliders
	public bool activ;
	public Collider coll;
	// Use this for initialization
	void Start () {
		// The collider is set once at start, then the component removes itself.
		coll.enabled=activ;
		Destroy(this);
	}
}
