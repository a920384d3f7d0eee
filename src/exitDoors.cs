using UnityEngine;

public class exitDoors: MonoBehaviour {
	ConscLevel consc;
	
	ConscObject comp;
	bool seen;
	
	// Use this for initialization
	void Start () {
		comp = (ConscObject)gameObject.GetComponent(typeof(ConscObject));
		
		
		consc = (ConscLevel)GameObject.FindWithTag("Controller").GetComponent(typeof(ConscLevel));
	}
	
	// Update is called once per frame
	void Update () {
		
		// Triggers when the door's ConscObject counts exactly one sighting; disabling it stops the
		// count changing.
		if (comp && comp.seeCounter == 1) {
			comp.enabled = false;
			ConscLevel.FINISH = true;
		}
	}
}
