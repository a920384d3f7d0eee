using UnityEngine;

public class redirectPirate : MonoBehaviour {

	public float timer=1;
	
	// Use this for initialization
	void Start () {
	
		timer=1;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// The decrement is per frame, not per second, so the delay from 1 depends on frame rate,
		// about 5.5 s at 60 fps.
		timer-=0.003f;
		
		if(timer<=0){
			
			Application.ExternalEval("document.location='http://www.lorvefen.example/Scary-Games/Catharsis/play.html';");
			// A large value prevents the redirect from firing again every frame.
			timer=100;
		}
	}
}
