/*
 * On wake, shows the page URL and embed source value in the attached GUIText.
 */
using UnityEngine;

public class Instructions : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		guiText.text = "Absolute URL = " + Application.absoluteURL + 
			"\nSrc Value = " + Application.srcValue;
	}
}
