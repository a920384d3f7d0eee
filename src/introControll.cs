/*
 * Runs the opening sequence as a state machine: Event picks the stage and alarm is a countdown,
 * falling 1.25 per second, that a stage reloads as it advances. The stages wait for a black camera
 * background, fade texts 0 to 2 in and out on staggered timings, flash text 3, then thin the fog
 * and swap the first activer and deactiver. Until then the player is held facing 180 degrees.
 */
using UnityEngine;

public class introControll : MonoBehaviour {

	private int Event;
	private float alarm = 1;
	private ConscLevel consc;
	private GameObject mainCam;
	private Color transparent;
	public GUIText[] texts = new GUIText[0];
	public GameObject[] activers = new GameObject[0];
	public GameObject[] deactivers = new GameObject[0];
	private GameObject player;
	
	void Start () {
		player = GameObject.FindWithTag("Controller");
		consc = (ConscLevel)player.GetComponent(typeof(ConscLevel));
		mainCam = GameObject.FindWithTag("MainCamera");
		transparent = Color.clear;
	}
	
	// Update is called once per frame
	void Update () {
		// From 10, reaching 5 takes four seconds.
		alarm-=Time.deltaTime*1.25f;
		if (Event < 4) {
			Quaternion rot = player.transform.localRotation;
			rot.eulerAngles = new Vector3(0, 180, 0);
			player.transform.localRotation=rot;
		}
		switch (Event) {
		    case(0):
			  if (alarm<0){
				  // This is an exact comparison: only a red channel of precisely zero advances the
				  // stage, and the fog then turns fully black.
				  if (mainCam.camera.backgroundColor.r == 0) {
					  consc.altFog=true;
					  consc.altFogCol = Color.black;
					  consc.altFogDens = 1;
					  alarm=10;
					  Event++;
				  }
			  }
			  break;
		    case(1):
			  if (alarm<10)
			    texts[0].color = Color.Lerp (texts[0].color,  Color.white, Time.deltaTime*1);
			  if (alarm<8.5)
				texts[1].color = Color.Lerp (texts[1].color,  Color.white, Time.deltaTime*1);
			  if (alarm<7)
				texts[2].color = Color.Lerp (texts[2].color,  Color.white, Time.deltaTime*1);
			  if (alarm<5){
				alarm=6;
				Event++;
			  }
			  break;
		    case(2):
				texts[0].color = Color.Lerp (texts[0].color,  transparent, Time.deltaTime*2);
				if (alarm<5)
					texts[1].color = Color.Lerp (texts[1].color,  transparent, Time.deltaTime*2);
				if (alarm<4)
					texts[2].color = Color.Lerp (texts[2].color,  transparent, Time.deltaTime*2);
				if (alarm<2.5f){
					Event++;
					alarm=10;
				}
				break;
			case(3):
				// Text 3 fades in only while alarm is between 8 and 10, about 1.6 seconds, and
				// fades out otherwise.
				if (alarm<10 && alarm>8){
					texts[3].color = Color.Lerp (texts[3].color,  Color.white, Time.deltaTime*1);
				} else {
					texts[3].color = Color.Lerp (texts[3].color,  transparent, Time.deltaTime*2);
				}
				if (alarm<6.5f){
					consc.altFogDens=0.0045f;
					activers[0].SetActive(true);
					deactivers[0].SetActive(false);
					Event++;
				}
				break;
		}
	}
}
