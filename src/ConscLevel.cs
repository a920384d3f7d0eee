/*
 * Tracks the player's consciousness value `consc`, where higher is worse. Each frame it turns
 * `consc` into a camera field of view that widens and sways as the value rises. It tints the
 * ambient light and the "mainLights" lights red while `enemies` is set, and fades fog and
 * background between white and black. Reaching 100, or dropping below the "Hell" object, sets
 * `DEAD`: `faderScript` then fades to white, moves the "Controller" object to a random checkpoint,
 * resets `consc` to 20 and sends OnPlayerRespawn to every GameObject. `FINISH` instead fades to
 * white and loads "CreditsRoom". Start resets the public statics `t`, `DEAD` and `FINISH`.
 */
using UnityEngine;

public class ConscLevel : MonoBehaviour {
	/// <summary>
	/// 100 or more means death. Start turns any value above 20 into 10.
	/// </summary>
	public float consc;
	public static bool FINISH = false;
	/// <summary>
	/// A smoothed copy of `consc` that closes 65% of the remaining gap each frame.
	/// </summary>
	private float actualConsc;
	private float level;
	private float speed = 2;
	private float sin;
	private float field = 60;
	private Camera mainCamera;
	private RoundField round;
	/// <summary>
	/// Counts down from 1 at 1.25 per second in `faderScript`. Below 0.25 the death fade runs, and
	/// below -1.2 (after 1.76 s) the respawn or the credits fire.
	/// </summary>
	private float alarm;
	/// <summary>
	/// The fade blend used by `faderScript`, where 0 is white and 1 is black.
	/// </summary>
	public static float t;

	public bool fader = true;
	private GameObject hell;

	public bool altFog;
	public Color altFogCol = Color.white;
	public float altFogDens = 0.1f;

	public bool enemies;

	public static bool DEAD = false;

	private GameObject[] lts;
	private Color ltc;

	private bool consc_tut;

	private void Start(){

		lts = GameObject.FindGameObjectsWithTag("mainLights");
		// Needs at least one "mainLights" object. The colour of the first one is what all lights
		// ease back to when `enemies` clears.
		ltc = lts[0].light.color;
		if(consc > 20){
			consc = 10;
		}
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").camera;
		round = (RoundField)GameObject.Find("HUD").GetComponent(typeof(RoundField));
		hell = GameObject.Find("Hell");
		alarm = 1;
		t = 0;
		DEAD = false;
		FINISH = false;
		enemies = false;

		// Without the fader the scene starts black with thin fog. With it the scene starts white
		// in full fog, which `faderScript` then thins and darkens.
		if(!fader){

			Color transP = Color.black;

			RenderSettings.fogColor = transP;
			mainCamera.backgroundColor = transP;
			RenderSettings.fogDensity = 0.05f;
		}
		else{
			Color transP = new Color(255,255,255);

			RenderSettings.fogColor = transP;
			mainCamera.backgroundColor = transP;
			RenderSettings.fogDensity = 1;
			mainCamera.clearFlags = CameraClearFlags.Color;
		}
	}

	private void Update () {
		// Death and finish run through faderScript even with the fader off, so respawn and the
		// credits still come.
		if(fader || DEAD || FINISH){
			faderScript();
		}


		// Falling below Hell forces `consc` to 110, which the check further down turns into death.
		if(transform.position.y < hell.transform.position.y && !DEAD){
			consc = 110;
		}

		// The 55–57 window, guarded by `consc_tut`, shows the warning only once.
		if(!consc_tut && consc > 55 && consc < 57){
			pickTextControll.text = "Your consciousness level is very low!\nQuick, find something to restore it!";
			pickTextControll.see = 4;
			consc_tut = true;
		}

		if(enemies){
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, new Color(0.075f, 0.035f, 0), Time.deltaTime * 4);

			for(int i = 0;i < lts.Length;i++){
				lts[i].light.color = Color.Lerp(lts[i].light.color, Color.red, Time.deltaTime * 10);
			}
		}
		else{
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, globals.ambientColor, Time.deltaTime * 4);

			for(int i = 0;i < lts.Length;i++){
				lts[i].light.color = Color.Lerp(lts[i].light.color, ltc, Time.deltaTime);
			}
		}

		// Example: with `consc` at 40 and `actualConsc` at 0, this gives 26, then 35.1.
		actualConsc += (consc - actualConsc) * 0.65f;

		// At 40 for both values, `field` is 60 + 1600/215 ≈ 67.4, `level` is 0.2 + 5.71 = 5.91 and
		// `speed` is about 2.30.
		field = 60 + (actualConsc * actualConsc) / 215;
		level = 0.2f + (consc / 7);
		speed = 2 + (level / 20);

		if(consc > 85){
			float mc = (consc / 2.5f);

			// The two field terms cancel, so this adds `consc`/12.5. At 90, `mc` is 36, which adds
			// 7.2 to both `field` and `level`.
			field += (field + mc - field) * 0.2f;
			level += (level + mc - level) * 0.2f;
		}

		// The check runs only once per death. Clearing `altFog` lets `faderScript` take the death
		// branch.
		if(consc >= 100 && !DEAD){
			altFog = false;
			DEAD = true;
		}

		if(DEAD){
			// While dead, the integer Range gives a view of 110 to 149, and `consc` keeps
			// climbing.
			mainCamera.fieldOfView = 110 + Random.Range(0, 40);
			consc += 1;

		}
		else if(round.action == 0 || round.action == -2){
			mainCamera.fieldOfView += (field + (Mathf.Sin(Time.time * speed * 0.7f) * level) - mainCamera.fieldOfView) * 0.15f;
		}
		else{
			mainCamera.fieldOfView += (field + (Mathf.Sin(Time.time * (speed / 2)) * (level / 1.5f)) - mainCamera.fieldOfView) * 0.25f;
		}
	}
	public float getConsc(){
		return consc;
	}
	private void faderScript(){
		if(altFog){
			RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, altFogCol, Time.deltaTime * 6);
			RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, altFogDens, Time.deltaTime * 6);
		}
		else if(DEAD || FINISH){

			alarm -= Time.deltaTime * 1.25f;

			if(!FINISH){
				// After about 0.6 s, `t` drops by `deltaTime` toward 0, which moves the background
				// and fog toward white.
				if(alarm < 0.25f){
					Debug.Log(t.ToString());
					if(t > 0){
						t -= Time.deltaTime;
					}
					else{
						t = 0;
					}
					mainCamera.backgroundColor = Color.Lerp(Color.white, Color.black, t);
					RenderSettings.fogColor = Color.Lerp(Color.white, Color.black, t);
				}
			}
			else{
				mainCamera.backgroundColor = Color.Lerp(mainCamera.backgroundColor, Color.white, Time.deltaTime * 6);
				RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, Color.white, Time.deltaTime * 6);
			}

			// The alarm reaches -1.2 after 1.76 s.
			if(alarm < -1.2f){
				if(FINISH){
					Application.LoadLevel("CreditsRoom");
				}

				if(DEAD){
					GameObject player = GameObject.FindGameObjectWithTag("Controller");

					GameObject[] ps = GameObject.FindGameObjectsWithTag("checkpoint");

					Debug.Log("checkps: " + ps.Length.ToString());

					// The integer Range excludes its upper bound, so any checkpoint can be picked.
					// At least one checkpoint must exist.
					player.transform.position = ps[Random.Range(0, ps.Length)].transform.position;

					consc = 20;

					Color transP = new Color(255,255,255);

					RenderSettings.fogColor = transP;
					mainCamera.backgroundColor = transP;
					RenderSettings.fogDensity = 1;
					mainCamera.clearFlags = CameraClearFlags.Color;
					// Turning `fader` back on makes the final branch fade the view from white back
					// to black.
					fader = true;

					DEAD = false;
					alarm = 1;
					
					globals.deads += 1;

					if(globals.deads == 1 || globals.deads == 3){
						pickTextControll.text = "Don't lose consciousness!";
						pickTextControll.see = 4;
					}
					
					// DontRequireReceiver lets objects without an OnPlayerRespawn handler pass
					// without error.
					Object[] gs = Object.FindObjectsOfType(typeof(GameObject));
					foreach(GameObject gameobject in gs){ 
						gameobject.SendMessage("OnPlayerRespawn",SendMessageOptions.DontRequireReceiver); 
					}
				}
			}

			RenderSettings.fogDensity = RenderSettings.fogDensity + (Time.deltaTime * 4);
		}
		else{
			if(t < 1){
				// Closes 2.5% of the gap to 1 each frame (0, then 0.025, then 0.049…) and snaps to
				// 1 past 0.975.
				t -= (t - 1) * 0.025f;

				if(t > 0.975f){
					t = 1;
				}
				mainCamera.backgroundColor = Color.Lerp(Color.white, Color.black, t);
				RenderSettings.fogColor = Color.Lerp(Color.white, Color.black, t);
			}
			else{
				t = 1;
			}
			// Thins the fog by 0.02 per frame down to a floor of 0.05.
			if(RenderSettings.fogDensity > 0.05f){
				RenderSettings.fogDensity = RenderSettings.fogDensity - 0.02f;
			}
			else{
				RenderSettings.fogDensity = 0.05f;
			}
		}
	}
}
