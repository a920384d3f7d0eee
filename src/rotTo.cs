using UnityEngine;

public class rotTo : MonoBehaviour {
	public Quaternion to;
	public float speed=0.05f;
	float value=0;
	Quaternion startR;
	
	// Use this for initialization
	void Start () {
		// Forcing w to 1 keeps the inspector quaternion from being all zeros.
		to.w=1;
		startR=transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () {
		value+=Time.deltaTime*speed;
		// At speed 0.05 the lerp takes 20 seconds, then snaps exactly to the target.
		if(value<1){
			transform.localRotation=Quaternion.Lerp(startR,to,value);
		}
		else{
			transform.localRotation=to;
		}
		
	}
}
