using UnityEngine;

public class rotTo : MonoBehaviour {
	public Quaternion to;
	public float speed=0.05f;
	float value=0;
	Quaternion startR;
	
	// Use this for initialization
	void Start () {
		// An all-zero inspector quaternion becomes the identity; any other target is kept.
		if(to.x==0 && to.y==0 && to.z==0) to.w=1;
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
