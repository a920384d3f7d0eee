using UnityEngine;

public class bonusCamera : MonoBehaviour {
	public Transform position;
	private Vector3 pos;
	private int phase;
	private bool on;
	// Use this for initialization
	void Start () {
		pos=transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Holding G and R together arms the toggle. The phase stays 1 for the rest of the session.
		if(Input.GetKey(KeyCode.G)&&Input.GetKey(KeyCode.R)){
				phase=1;
			}
		
		if(phase==1){
			if(Input.GetKey(KeyCode.I)&&Input.GetKeyDown(KeyCode.P)){
				on=!on;
			}
			
			if(on){
				// Lerping by deltaTime*10 eases toward the target, covering about 10% per frame at
				// 60 fps.
				transform.localPosition=Vector3.Lerp(transform.localPosition,position.localPosition,Time.deltaTime*10);
			}
			else{
				transform.localPosition=Vector3.Lerp(transform.localPosition,pos,Time.deltaTime*10);
			}
			
		}
	}
}
