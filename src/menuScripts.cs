/*
 * Holds three menu labels that read shared values from globals: the audio volume as a percentage,
 * which is also applied to the listener; the mouse sensitivity as a percentage; and an end summary
 * of losses and statues.
 */
using UnityEngine;

public class audioText  : MonoBehaviour {
	public GUIText text;
	
	// Update is called once per frame
	void Update () {
	    text.text="Audio Volume: "+Mathf.RoundToInt(globals.audioVolume*100).ToString()+"%";
		AudioListener.volume = globals.audioVolume;
	}
}

public class sensText : MonoBehaviour{
	public GUIText text;
	
	// Update is called once per frame
	void Update () {
	    // Sensitivity is scaled so that 15 reads as 100%; a value of 7.5 shows 50%.
	    text.text="Mouse Sensitivity: "+Mathf.RoundToInt(globals.sensitivity*100/15).ToString()+"%";
	}
}

public class summaryText : MonoBehaviour{
	public GUIText text;
	
	void Start () {
	    text.text="Summary\nYou lost consciousness "+globals.deads+" times.\nYou found "+globals.statues+"/12 statues.";
		// Twelve or more statues append an extra closing message.
		if (globals.statues>=12){ // Secret easter egg here
			text.text+="\n\nContratulations, you found all\nstatues. Thank you for exploring game\nso far! Sorry for this crazy sounds\nwhen you did this but I had\nto add here something :D\nIn background there was part\nof song from my nu-metal\nband called NORTHWIND.\nIf you're\nInterested you\ncan go to\nyoutube.com/\nuser/solbenix\n\nThanks again.\nCheers!";
		}
	}
}
