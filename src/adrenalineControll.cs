using UnityEngine;

public class adrenalineControll : MonoBehaviour {
	
	public AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(globals.adrenaline){
			
			// Only restart when stopped, so the clip is not retriggered every frame.
			if(!audioSource.isPlaying){
				audioSource.Play();
			}
			
			audioSource.volume=0.15f;
		}
		else{
			// Lerping by deltaTime fades toward zero without ever reaching it exactly. Playback
			// continues, silent.
			audioSource.volume=Mathf.Lerp(audioSource.volume,0,Time.deltaTime);
		}
	}
}
