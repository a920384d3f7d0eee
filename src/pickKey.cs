/*
 * The pickup runs in OnDestroy, so it happens whenever this object is destroyed. It shows `info`,
 * sets `keys[whichKey]` to 1 and `events[whichEvent]` to `value`, and plays `sound` on the shared
 * globals source at volume 0.7.
 */
using UnityEngine;

public class pickKey : MonoBehaviour {
	private SawableObject saw;
	
	public int whichKey;
	public int whichEvent;
	public int value;
	public string info = "You picked up a key.";
	public AudioClip sound;

	private void Start () {
		saw = (SawableObject)gameObject.GetComponent(typeof(SawableObject));
	}
	
	private void OnDestroy () {
		pickTextControll.see = 1.5f;
		pickTextControll.text = info;
		globals.keys[whichKey] = 1;
		globals.events[whichEvent] = value;

		Destroy(gameObject);

		globals.audioSource.volume = 0.7f;
		globals.audioSource.clip = sound;
		globals.audioSource.Play();

		Destroy(gameObject);
	}
}
