/*
 * Touch posts the message and time to the shared pick text unless see exceeds 0.1.
 */
using UnityEngine;

public class touchMessage : MonoBehaviour {
	public string message="It's too heavy.";
	public float time=3;
	
	
	void Touch(){
		if(pickTextControll.see<=0.1f){
			pickTextControll.see=time;
			pickTextControll.text=message;
		}
	}
}
