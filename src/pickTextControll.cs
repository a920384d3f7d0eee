using UnityEngine;

public class pickTextControll : MonoBehaviour {
	public static string text;
	/// <summary>
	/// Seconds the caption stays shown; other scripts set it with text.
	/// </summary>
	public static float see = 0;
	GUIText txt;
	// Use this for initialization
	void Start () {
		txt = (GUIText)GetComponent(typeof(GUIText));
	}
	
	// Update is called once per frame
	void Update () {
		// Fade-in is half as fast as fade-out, and the text hides once alpha drops below 0.01.
		see -= Time.deltaTime;
		// Нужно показать текст
		if (see > 0) {
			txt.enabled = true;
			
			txt.text = text;
			
			Color vis = txt.color;
			vis.a = Mathf.Lerp(vis.a, 1, Time.deltaTime * 5);
			txt.color = vis;
		} else {
			Color vis = txt.color;
			vis.a = Mathf.Lerp(vis.a, 0, Time.deltaTime * 10);
			if (vis.a < 0.01f) {
				txt.enabled = false;
			}
			txt.color = vis;
		}
	}
}
