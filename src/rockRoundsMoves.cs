/*
 * Moves the object once on the first frame. It moves again after each new sighting has ended, that
 * is when ConscObject.see is false and seenCounter has changed since the last move.
 */
using UnityEngine;

public class rockRoundsMoves : MonoBehaviour {

	private ConscObject comp;
	
	bool seen = false;
	int lastSeens = 0;
	
	// Use this for initialization
	void Start () {
		comp = (ConscObject) gameObject.GetComponent(typeof(ConscObject));
	}
	
	// Update is called once per frame
	void Update () {
		if (seen == false) {
			seeAction();
			seen = true;
		}
		else if (comp.see == false && lastSeens != comp.seenCounter) {lastSeens = comp.seenCounter; seen = false;}
	}
	
	void seeAction () {
		// Random yaw, then a shift of up to a third of a unit along a circle driven by Time.time.
		transform.Rotate(0, Random.Range(0, 360), 0);
		
		float random = Random.Range(0, 1);
		
		Vector3 newPos = transform.position;
		newPos.x += Mathf.Cos(Time.time * 5 + random) / 3;
		newPos.z -= Mathf.Sin(Time.time * 5 + random) / 3;
		
		transform.position = newPos;
	}
}
