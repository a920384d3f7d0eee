using UnityEngine;

public class chestOpener : MonoBehaviour {

	public bool touched=false;
	// Update is called once per frame
	void Update () {
		if (touched){
			rigidbody.AddForce(Vector3.up*5);
		}
	}
	/// <summary>
	/// Once touched, the upward push is applied every frame and never stops.
	/// </summary>
	void Touch(){
		touched=true;
	}
}
