using UnityEngine;

public class streamProgress : MonoBehaviour {
	
	public GUIText text;
	public string level;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Shows 0 to 100 percent. Loading begins only once streaming is complete.
	text.text=Mathf.Round(Application.GetStreamProgressForLevel(level)*100)+" %";
	if(Application.GetStreamProgressForLevel(level)>=1){
		Application.LoadLevel(level);	
	}
	}
}
