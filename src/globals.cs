/*
 * Static game state shared by many scripts. init clears the event and key arrays and the counters,
 * applies the ambient color, and caches the AudioSource from the object tagged HUD.
 */
using UnityEngine;

public class globals : MonoBehaviour { //contains GLOBAL VARIABLES (used in many scripts) 

	public static int[] events=new int[20]; //keeps all events in array
	public static int[] keys=new int[20];
	public static int progr=0;
	public static bool pause=false;    //pause
	public static bool adrenaline=false;    //adrenaline effect
	public static float brightness=0.2f;
	public static AudioSource audioSource;
	public static Color ambientColor;
	public static int deads=0;
	public static int statues=0;
	public static float sensitivity=7;
	public static float audioVolume=1;
	public static int gameStarts=0;


	
	// Use this for initialization
	void Start () {
		init();
	}
	
	public static void setBrightness(float brightness){
		globals.brightness=brightness;
	}
	
	public static void init(){
		RenderSettings.ambientLight=ambientColor;
		// The loop bounds keys by the length of events, so both arrays must stay the same size,
		// 20.
		for(int x=0; x<events.Length;x++){
			events[x]=0;
			keys[x]=0;
		}
		
		audioSource=(AudioSource)GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(AudioSource));
		progr=0;
		deads=0;
		statues=0;
	
	}
}
