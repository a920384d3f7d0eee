/*
 * When Catch runs and globals.keys[key] is positive, it announces the unlock and plays openSound.
 * It then adds unlockDoor to free the door and removes itself. Otherwise it shows info and plays
 * lockedSound.
 */
using UnityEngine;

public class unlockableDoor : MonoBehaviour {

	public int key = 1;
	public AudioClip openSound;
	public AudioClip lockedSound;
	public bool collided = false;
	
	public string info = "The door is locked.\nThe key is somewhere in here.";

	void Catch () {
		if (globals.keys[key] > 0) {
			pickTextControll.text = "Door unlocked";
			pickTextControll.see = 1.5f;
		
			globals.audioSource.clip = openSound;
			globals.audioSource.Play();
		
			gameObject.AddComponent(typeof(unlockDoor));
			// Removing this script means later Catch calls no longer reach this door.
			Destroy(this);
		}
		else {
			pickTextControll.text = info;
			pickTextControll.see = 2f;
			
			globals.audioSource.clip = lockedSound;
			globals.audioSource.Play();
		}
	}
}
