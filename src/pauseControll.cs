/*
 * While paused, fades in the pause text and the Fader; once the Fader's alpha passes 0.6, it
 * counts a game start and loads the Menu scene. Pause shows every entry of objs. Unpause hides the
 * last three at once, so objs needs at least three entries, and hides the rest once the text is
 * nearly transparent.
 */
using UnityEngine;

public class pauseControll : MonoBehaviour {

	public fader Fader;

	public GUITexture pauseText;
	public GameObject[] objs;

	Color transparent, noTransparent;
	bool pause;

	void Start () {

		transparent = new Color (1, 1, 1, 0);
		noTransparent = new Color (1, 1, 1, 0.5f);

	}
	
	void Update () {

		if (pause) {
			// The text reaches only half alpha, and only while globals.events[0] is 0.
			if (globals.events[0] == 0) {
				pauseText.color = Color.Lerp (pauseText.color, noTransparent, 0.2f);
			} else {
				pauseText.color = Color.Lerp (pauseText.color, transparent, 0.2f);
			}
			Fader.fade = true;

			if(Fader.guiTexture.color.a > 0.6f) {
				globals.gameStarts++;
				Application.LoadLevel("Menu");
			}
		} else {
			pauseText.color = Color.Lerp (pauseText.color, transparent, 0.2f);
			Fader.fade = false;
			// The rest of objs, still shown after Unpause, is hidden once the text has faded below
			// 0.02 alpha.
			if(pauseText.color.a < 0.02f && objs[0].active) {
				foreach(GameObject obj in objs) {
					obj.SetActive(false);
				}
			}
		}
	}

	public void Pause() {

		foreach (GameObject obj in objs) {
			obj.SetActive(true);
		}
		Fader.guiTexture.color = Color.clear;

		globals.pause = true;
		pause = true;
	}

	public void Unpause() {
		objs[objs.Length - 1].SetActive(false);
		objs[objs.Length - 2].SetActive(false);
		objs[objs.Length - 3].SetActive(false);
		pause = false;
	}
}
