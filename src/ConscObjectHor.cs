/*
 * Feeds adder into the HUD's RoundField the same way as the camera-based variant, but the viewer
 * is the object tagged Player and the sight test checks only the horizontal angle. Update calls
 * canSeePlayer each frame, reloads adder and the alarm window on each new sighting, and writes
 * adder into goodPower or badPower through conscChanger while seen. It clears that power when
 * sight is lost or life runs out. A clip, if set, eases toward full volume while adder is above
 * 0.35 and fades out below it.
 */
using UnityEngine;

public class ConscObjectHor : MonoBehaviour {
	
	public enum typE {GOOD,NOTHING,BAD};

	public typE type = typE.NOTHING;
	
	public bool dontSeeBack = false; // panel nepovažuje ľudí za "Objekty" ak sú mu otočený chrbtom
	
	public float conscAddLength = Mathf.Infinity; 
	public float life = Mathf.Infinity; // životnosť panelu
	public float power = 1;
	public float seeRangeHorizontal = 60;
	public float seeRangeVertical = 40;
	public float backSeeRange = 46;
	public float minDist = 1; // minimálna vzdialenosť panelu od pozorovateľa -> ak je bližšie, automaticky javí 
	public float seeDistance = 10; // maximálna vzdialene panelu od pozorovateľa 
	
	public bool loopSound = false;
	public AudioClip sound;
	
	private float alarm = 0  ;
	
	[HideInInspector]
	public int seenCounter = 0;
	[HideInInspector]
	public int seeCounter = 0;
	[HideInInspector]
	public AudioSource audioSource;
	
	private bool  dead = false;
	
	private float adder = 0;
	private float counter = 0;
	private float NotSeeCounter = 0;
	private GameObject player;
	private Camera cammera;
	public bool see = false;
	public float angle;
	public float cameraAngle;
	
	private RoundField Rounder;
	
	private bool seen = false;
	
	// Use this for initialization
	void Start () {
		if (sound) {
			audioSource = gameObject.AddComponent<AudioSource>();
			audio.playOnAwake = false;
			audio.clip = sound;
			audio.loop = loopSound;
		}
		gameObject.tag = "Object";
		// Requires objects tagged HUD (with a RoundField), Player and MainCamera in the scene.
		Rounder = (RoundField) GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(RoundField));
		player = GameObject.FindGameObjectWithTag ("Player");
		cammera = GameObject.FindGameObjectWithTag ("MainCamera").camera;
	}
	
	// Update is called once per frame
	void Update () {
		if (life > 0) {
			
			see = canSeePlayer ();
			
			if (see) {
				// Only on the frame sight is gained: the clip restarts, the sighting is counted,
				// and adder and alarm are reloaded.
				if (!seen) {
					if (sound) {
						if (loopSound) {
							audioSource.volume = 0;
						}
						audioSource.Play ();
						
					}
					seeCounter += 1;
					adder = power;
					alarm = conscAddLength;
				}
				
				conscChanger ();
				if (alarm > 0) {
					alarm -= Time.deltaTime;
				}
				
				seen = true;
				counter += Time.deltaTime;
			} else {
				// On the first unseen frame this type's HUD power is zeroed instead of keeping the
				// last adder.
				if (seen) {
					alarm = 0;
					adder = 0;
					if(type == typE.BAD)  {
						Rounder.badPower = 0;
					} else if(type == typE.GOOD) {
						Rounder.goodPower = 0;
					} 
					seenCounter += 1;
					seen = false;
				}
				NotSeeCounter += Time.deltaTime;
			}
		} else {
			alarm = 0;
			adder = 0;
			// The first dead frame clears the HUD power; later frames wait for the clip to stop,
			// then disable the component.
			if(dead == false) {
				seenCounter += 1;
				if(type == typE.BAD)  {
					Rounder.badPower = 0;
				} else if(type == typE.GOOD) {
					Rounder.goodPower = 0;
				} 
				dead = true;
			} else if (audioSource == null || !audioSource.isPlaying) {
				if (audioSource != null) {
					audioSource.enabled = false;
				}
				enabled = false;
			}
		}
		
		// While more than 0.3 s of alarm remains, adder stays at power; after that it loses 2.5%
		// per frame, so power 1 falls to 0.35 in about 42 frames.
		if (alarm > 0.3f) {
			adder = power;
		} else {
			adder -= adder * 0.025f;
		} 
		
		if (sound) {
			if (adder <= 0.35f) {			
				audioSource.volume -= audioSource.volume * 0.065f;
				if (audioSource.volume <= 0.01f) {
					audioSource.Stop ();
				}
			} else {
				// Eases volume 5% of the remaining way toward 1 each frame, regardless of any
				// other level.
				audioSource.volume -= (audioSource.volume - 1f) * 0.05f;
			}
		}
		
	}
	
	bool canSeePlayer() {
		RaycastHit hit;
		
		// direction runs from the Player to this object; angle is measured against the Player's
		// forward, while cameraAngle is stored but not used in the sight test.
		Vector3 direction = transform.position - player.transform.position;
		float distanceToPlayer = Vector3.Distance (transform.position, player.transform.position);
		angle = Vector3.Angle(direction, player.transform.forward);
		
		cameraAngle = Vector3.Angle(direction, cammera.transform.forward);
		
		
		// Closer than minDist counts as seen with no further checks.
		if (distanceToPlayer < minDist) {
			return true;
		} else if (distanceToPlayer < seeDistance) {
			
			// Returns false when the Player lies within backSeeRange degrees of this object's
			// forward axis.
			if(dontSeeBack) {
				Vector3 reverseDirection = -direction;
				float objectAngle = Vector3.Angle(reverseDirection,transform.forward);
				if(objectAngle < backSeeRange) return false;
			}
			
			// Only the horizontal range is tested, and inclusively.
			if (angle <= seeRangeHorizontal ) {
				// The ray is capped at seeDistance, and sight needs the first hit to be tagged
				// Controller.
				if (Physics.Raycast (transform.position, -direction, out hit, seeDistance )) {
					if (hit.transform.tag == "ignoreRay")
					{
						// An "ignoreRay" hit turns off physics collisions between that collider
						// and this one, and moves it to the Ignore Raycast layer so later rays pass
						// it, but this frame still returns false.
						Physics.IgnoreCollision(hit.collider,this.collider);
						hit.collider.gameObject.layer = 2;
					}
					if (hit.transform.tag == "Controller")
					{
						return true;
					}
					return false;
					
				}
				
			}
			
		}
		return false;
	}
	
	void conscChanger() {
		
		// Called only on seen frames, so life drains only while visible; each writer overwrites
		// the HUD value.
		life -= Time.deltaTime;
		
		if(type == typE.BAD)  {
			Rounder.badPower = adder;
		} else if(type == typE.GOOD) {
			Rounder.goodPower = adder;
		} 
	} 
}
