/*
 * A pause-menu item. While paused, hovering crossfades from `guiUn` to `gui` and plays the hover
 * clip. A click plays `click`; BACK sends PauseEvent to the controller, and EXIT darkens the pause
 * fader, moves the menu 10 units back and sets `events[0]` to 1. Once `events[0]` is set, and
 * whenever the game is not paused, both textures fade out.
 */
using UnityEngine;

public class pauseEnter : MonoBehaviour {
	public enum idt{
		BACK,
		EXIT
	}
	public GUITexture gui;
	public GUITexture guiUn;
	public idt id;

	private myControll contr;
	private bool enter;
	private Color transparent;
	private Color noTransparent;

	public AudioClip audio;
	public AudioClip click;
	private AudioSource audioSource;

	private void Start () {
		enter = false;
		transparent = new Color(1, 1, 1, 0);
		noTransparent = new Color(1, 1, 1, 0.5f);

		contr = (myControll)GameObject.FindGameObjectWithTag("Controller").GetComponent(typeof(myControll));

		// The source exists only when both clips are set, which is why the click path checks for
		// it.
		if(audio && click){
			audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
			audioSource.playOnAwake = false;
			audioSource.clip = audio;
			audioSource.loop = false;
		}
	}
	
	private void OnMouseEnter () {
		if(globals.pause){
			enter = true;

			if(audio && click){
				audioSource.clip = audio;
				audioSource.Play();
			}
		}
	}
	private void OnMouseExit () {
		if(globals.pause){
			enter = false;
		}
	}
	
	private void Update () {
		if(globals.pause){
			if(globals.events[0] == 0){
				if(enter){
					// A fixed 20% per frame, not scaled by `deltaTime`.
					gui.color = Color.Lerp(gui.color, noTransparent,  0.2f);
					guiUn.color = Color.Lerp(guiUn.color, transparent,  0.2f);
				}
				else{
					gui.color = Color.Lerp(gui.color, transparent,  0.2f);
					guiUn.color = Color.Lerp(guiUn.color, noTransparent,  0.2f);
				}
			}
			else{
				gui.color = Color.Lerp(gui.color, transparent,  0.2f);
				guiUn.color = Color.Lerp(guiUn.color, transparent,  0.2f);
			}

			// GetMouseButtonDown fires once per press, so a held button acts once.
			if(enter && Input.GetMouseButtonDown(0)){
				if(audioSource){
					audioSource.clip = click;
					audioSource.Play();
				}

				switch (id){
					case idt.BACK:
						// Unpause hides this item before OnMouseExit can clear the hover.
						enter = false;
						contr.SendMessage("PauseEvent");
						break;
					case idt.EXIT:
						pauseControll f = (pauseControll)GameObject.Find("PauseMenu").GetComponent(typeof(pauseControll));
						f.Fader.maxFade = 0.7f;
						f.transform.Translate(0, 0, 10);
						// Setting this to 1 makes every item fade out in the branch above.
						globals.events[0] = 1;
						break;
				}
			}
		}
		else{
			gui.color = Color.Lerp(gui.color, transparent,  0.2f);
			guiUn.color = Color.Lerp(guiUn.color, transparent,  0.2f);
		}
	}
}
