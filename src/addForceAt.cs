/*
 * Applies `force` once to the rigidbody of `target`, or of its own object if `target` is unset.
 * This happens in Start when `timeTo` ≤ 0, otherwise after `timeTo` seconds counted down in
 * Update; then the component removes itself.
 */
using UnityEngine;

public class addForceAt : MonoBehaviour {

	public GameObject target;
	public Vector3 force;
	public float timeTo;
	
	private void Start () {
		if(timeTo <= 0){
			if(!target){
				target = gameObject;
			}
			target.rigidbody.AddForce(force);
			Destroy(this);
		}
	}
	
	private void Update () {
		if(timeTo <= 0){
			if(!target){
				target = gameObject;
			}
			target.rigidbody.AddForce(force);
			Destroy(this);
		}
		else{
			timeTo -= Time.deltaTime;
		}
	}
}
