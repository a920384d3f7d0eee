using UnityEngine;

/// <summary>
/// Sets the HUD's RoundField lightPower to power while a Controller-tagged object is inside this
/// trigger, and back to 0 when it leaves.
/// </summary>
public class lightPowerTrigger : MonoBehaviour {

	private RoundField round;
	public float power=0.25f;
	// Use this for initialization
	void Start () {
	   round= (RoundField) GameObject.Find("HUD").GetComponent(typeof(RoundField));
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag=="Controller")
			round.lightPower = power;
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag=="Controller")
			round.lightPower = 0;
	}
}
