using UnityEngine;

/// <summary>
/// Turns alt fog off after alarm seconds, then removes itself.
/// </summary>
public class setFogAlarm : MonoBehaviour {

	GameObject player;
	ConscLevel consc;
	
	public float alarm = 1f;
	
	// Use this for initialization
	void Start () {
		// Found by the Controller tag; ConscLevel must be on that object.
		player = GameObject.FindWithTag("Controller");
		consc = (ConscLevel) player.GetComponent(typeof(ConscLevel));
	}
	
	// Update is called once per frame
	void Update () {
		alarm -= Time.deltaTime;
		
		if (alarm < 0) {
			consc.altFog = false;
			Destroy(this);
		}
	}
}
