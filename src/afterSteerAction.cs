using UnityEngine;

/// <summary>
/// Enables the listed behaviours once controll.counter exceeds timer, then destroys this component
/// so they are enabled once.
/// </summary>
public class afterSteerAction : MonoBehaviour {
	
	public ConscObject controll;
	public Behaviour[] actionsToActivate;
	public float timer=3;
	
	// Update is called once per frame
	void Update () {
		if (controll.counter>timer){
			foreach (Behaviour action in actionsToActivate)
				action.enabled=true;
			Destroy(this);
		}
	}
}
