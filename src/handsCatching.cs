/*
 * While holding an object, eases it toward this hand each frame and lets go when the left mouse
 * button is released.
 */
using UnityEngine;

public class handsCatching : MonoBehaviour {

	public IKLimbC limb; 
	private myControll controller;
	private GameObject catchedObject=null;
	private bool catched;
	// Use this for initialization
	void Start () {
		catched=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(catched==true ){

			Vector3 temp=catchedObject.transform.position;
			// Moves a tenth of the remaining gap per frame: 1 unit becomes 0.9, then 0.81.
			temp+=(transform.position-temp)*0.1f;
			catchedObject.transform.position=temp;

			if(Input.GetMouseButtonUp(0)){
				catchedObject=null;
				catched=false;
			}
		}

	}

	void OnTriggerEnter(Collider other){	
		Debug.Log (name + " collided with " + other.name);
	
	}

}
