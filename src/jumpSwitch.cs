/*
 * When the Controller-tagged object enters the trigger, sets animator State to -1 and flags a
 * jump.
 */
using UnityEngine;

public class jumpSwitch : MonoBehaviour {
	
	public myControll controll;
	
	void OnTriggerEnter(Collider other) {
		
		
		if(other.gameObject.tag=="Controller"){
			controll.myAnimator.SetInteger("State",-1);
			controll.jump=true;
		}
		
		
		
		
	}
}
