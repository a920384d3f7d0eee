/*
 * While the player sees this object, writes `power` into the HUD RoundField as `goodPower` or
 * `badPower` depending on `type`, and fades its sound with that effect. `life` drains only while
 * the object is seen. At zero the effect is cleared, and the component disables itself once its
 * sound stops. On the sighting that starts with `seeCounter` at 3, the object turns hostile: it
 * enables `comps` and `componentBone`, sets the pendulum range to 0.5, becomes BAD with a 16-unit
 * view, switches to `sound2` and speeds the alarm to 1.45 s.
 */
using UnityEngine;

public class bigClockObject : MonoBehaviour {

	public enum typE{
		GOOD,
		NOTHING,
		BAD
	}

	public bool dontSeeBack;
	public bool see;
	public float angle;
	/// <summary>
	/// Seconds of full power per sighting. After that the power decays.
	/// </summary>
	public float conscAddLength = Mathf.Infinity;
	public float life = Mathf.Infinity;
	public typE type = typE.NOTHING;
	public float power = 1;

	public float seeRangeHorizontal = 60;
	public float seeRangeVertical = 40;
	public float backSeeRange = 46;
	public float minDist = 1;
	public float seeDistance = 10;
	[HideInInspector]
	public int seenCounter;

	public AudioClip sound;
	public AudioClip sound2;
	public bool loopSound = false;

	
	private float alarm;
	private bool dead;
	/// <summary>
	/// The current power. It is held at `power` while `alarm` is above 0.3, then loses 2.5% per
	/// frame.
	/// </summary>
	private float adder;
	[HideInInspector]
	public int seeCounter;
	private float counter;
	private float NotSeeCounter;
	private GameObject player;
	[HideInInspector]
	public AudioSource audioSource;
	private Camera cammera;

	private RoundField Rounder;
	private bool seen;

	public pendulumMoves pend;
	public Behaviour[] comps;
	public Behaviour componentBone;
	public alarmSound alrmSounder;

	private void Start () {
		if(sound){
			audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
			audio.playOnAwake = false;
			audio.clip = sound;
			audio.loop = loopSound;
		}


		gameObject.tag = "Object";
		
		Rounder = (RoundField)GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(RoundField));
		player = GameObject.FindGameObjectWithTag("Player");
		cammera = GameObject.FindGameObjectWithTag("MainCamera").camera;
	}

	private void Update () {
		
		if(life > 0)
		{
			see = canSeePlayer();
			
			if(see){
				// Runs once at the start of each sighting.
				if(!seen){
					if(sound){
						if(loopSound){
							// A looping sound starts silent so the volume code below fades it in.
							audioSource.volume = 0;
						}
						audioSource.Play();
					}

					if(seeCounter == 3){
						foreach(Behaviour comp in comps){
							comp.enabled = true;
						}
						pend.range = 0.5f;
						componentBone.enabled = true;
						type = typE.BAD;
						loopSound = true;
						seeDistance = 16;
						alrmSounder.timerTo = 1.45f;
						audioSource.clip = sound2;
						// Changing the clip stops the source, so the hostile sound is started anew.
						audioSource.Play();
					}
					seeCounter ++;
					adder = power;
					alarm = conscAddLength;
				}
				conscChanger();

				if(alarm > 0){
					alarm -= Time.deltaTime;
				}

				seen = true;
				counter += Time.deltaTime;
			}
			else{
				// When a sighting ends, clears this type's power on the HUD.
				if(seen){
					alarm = 0;
					adder = 0;
					if(type == typE.BAD){
						Rounder.badPower = 0;
					}
					else if(type == typE.GOOD){
						Rounder.goodPower = 0;
					}
					seenCounter ++;
					seen = false;
				}
				NotSeeCounter += Time.deltaTime;
			}
		}
		else{
			alarm = 0;
			adder = 0;
			// On the first frame after `life` runs out, clears the HUD power. Later frames wait
			// for the sound to stop, then disable the component.
			if(dead == false){
				seenCounter ++;
				if(type == typE.BAD){
					Rounder.badPower = 0;
				}
				else if(type == typE.GOOD){
					Rounder.goodPower = 0;
				}
				dead = true;
			}
			else if(audioSource == null || audioSource.isPlaying == false){
				if(audioSource != null){
					audioSource.enabled = false;
				}
				enabled = false;
			}
		}

		if(alarm > 0.3f){
			adder = power;
		}
		else{
			// With `power` at 1, the decay goes 0.975, 0.951… and reaches 0.35 after about 42
			// frames.
			adder = adder - (adder * 0.025f);
		}
		if(sound){
			// At 0.35 or less, the volume shrinks 6.5% per frame and stops below 0.01. Above that,
			// it rises 5% of the gap toward 1.
			if(adder <= 0.35f)
			{
				audioSource.volume = audioSource.volume - (audioSource.volume * 0.065f);
				if(audioSource.volume <= 0.01f)
				{
					audioSource.Stop();
				}
			}
			else
			{
				audioSource.volume = audioSource.volume - ((audioSource.volume - 1) * 0.05f);
			}
		}
	}
	
	private bool canSeePlayer(){
		RaycastHit hit;
		Vector3 direction = transform.position - player.transform.position;
		
		float distanceToPlayer = Vector3.Distance(transform.position, player.transform.position);
		angle = Vector3.Angle(direction, player.transform.forward);
		float camAngle = Vector3.Angle(direction, cammera.transform.forward);
		
		if(distanceToPlayer < minDist){
			return true;
		}
		else if(distanceToPlayer < seeDistance){

			// Refuses when the player stands within `backSeeRange` degrees of this object's
			// forward axis.
			if(dontSeeBack == true && Vector3.Angle(-direction, transform.forward) < backSeeRange){
				return false;
			}

			if(angle < seeRangeHorizontal && camAngle < seeRangeVertical){
				Debug.DrawRay(transform.position, -direction, Color.green);
				if(Physics.Raycast(transform.position, -direction, out hit, seeDistance)){

					// The ray must hit a "Seeyer" collider first.
					if(hit.transform.tag == "Seeyer"){
						return true;
					}
					else{
						return false;
					}
				}
			}
		}
		return false;
	}
	
	private void conscChanger(){
		// Draining `life` here means it falls only while the object is seen.
		life -= Time.deltaTime;
		
		if(type == typE.BAD){
			Rounder.badPower = adder;

		}
		else if(type == typE.GOOD){
			Rounder.goodPower = adder;
		}
	}
}
