/*
 * Turns whether the camera-carrying viewer can see this object into a strength value on the HUD's
 * RoundField. Each frame Update asks canSeePlayer about sight. While the object is seen,
 * conscChanger writes adder into badPower or goodPower, chosen by type, and drains life. Each new
 * sighting reloads adder and the alarm window, and losing sight or running out of life zeroes that
 * power. An optional clip fades with adder, and after death the component disables itself once the
 * clip ends.
 */
using UnityEngine;

public class ConscObject : MonoBehaviour {

	public enum typE {GOOD,NOTHING,BAD};

	public typE type = typE.NOTHING;
	
	public bool dontSeeBack = false; // panel nepovažuje ľudí za "Objekty" ak sú mu otočený chrbtom

	/// <summary>
	/// Seconds of the full-power window started on each sighting. The default Infinity never counts
	/// down, so adder never decays.
	/// </summary>
	public float conscAddLength = Mathf.Infinity; 
	/// <summary>
	/// Drains only on frames when the object is seen; at zero or below, Update stops checking
	/// sight.
	/// </summary>
	public float life = Mathf.Infinity; // životnosť panelu
	public float power = 1;
	public float seeRangeHorizontal = 60;
	public float seeRangeVertical = 40;
	public float backSeeRange = 46;
	public float minDist = 1; // minimálna vzdialenosť panelu od pozorovateľa -> ak je bližšie, automaticky javí 
	public float seeDistance = 10; // maximálna vzdialene panelu od pozorovateľa 

	public bool loopSound = false;
	public AudioClip sound;
	public float volume = 1;

	private float alarm = 0  ;

	/// <summary>
	/// Incremented each time sight is lost and once more when life runs out, while seeCounter
	/// counts sightings gained.
	/// </summary>
	[HideInInspector]
	public int seenCounter = 0;
	[HideInInspector]
	public int seeCounter = 0;
	[HideInInspector]
	public AudioSource audioSource;

	private bool  dead = false;

	/// <summary>
	/// Strength currently written into RoundField for this object's type.
	/// </summary>
	private float adder = 0;
	public float counter = 0;
	private float NotSeeCounter = 0;
	private GameObject player;
	private Camera cammera;
	public bool see = false;
	[HideInInspector]
	public float distanceToPlayer;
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
            audio.volume = volume;
        }
		gameObject.tag = "Object";
		// Start needs objects tagged HUD (with a RoundField) and seeCamera in the scene; the
		// viewer is the camera's own object.
		Rounder = (RoundField) GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(RoundField));
		cammera = GameObject.FindGameObjectWithTag ("seeCamera").camera;
		player = cammera.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (life > 0) {

			see = canSeePlayer ();

			if (see) {
				// Runs only on the frame sight is gained.
				if (!seen) {
					if (sound) {
						if (loopSound) {
							// A looping clip restarts silent so the easing toward volume below
							// fades it in.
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
				// On the first frame after sight is lost, the HUD power for this type is cleared
				// rather than left at the last adder.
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
			// The first dead frame clears this object's contribution; later frames wait for any
			// clip to finish, then disable the AudioSource and this component.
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

		if (alarm > 0.3f) {
			adder = power;
		} else {
			// With power 1 and the alarm at 0.3 s or less, 0.975 per frame reaches 0.35 after
			// about 42 frames, which is when the sound starts fading.
			adder -= adder * 0.025f;
		} 

		if (sound) {
			if (adder <= 0.35f) {			
				audioSource.volume -= audioSource.volume * 0.065f;
				if (audioSource.volume <= 0.01f) {
					audioSource.Stop ();
				}
			} else {
				// Moves the volume 5% of the remaining way toward the set volume each frame.
				audioSource.volume -= (audioSource.volume - volume) * 0.05f;
			}
		}

	}

	bool canSeePlayer() {
		RaycastHit hit;

		// direction points from the viewer to this object, so the angles measure how far the
		// object lies off the viewer's facing.
		Vector3 direction = transform.position - player.transform.position;
		distanceToPlayer = Vector3.Distance (transform.position, player.transform.position);
		angle = Vector3.Angle(direction, player.transform.forward);

		cameraAngle = Vector3.Angle(direction, cammera.transform.forward);


		// Within minDist the object counts as seen without angle, facing or ray checks.
		if (distanceToPlayer < minDist) {
			return true;
		} else if (distanceToPlayer < seeDistance) {

			if(dontSeeBack) {
				Vector3 reverseDirection = -direction;
				float objectAngle = Vector3.Angle(reverseDirection,transform.forward);
				if(objectAngle < backSeeRange) return false;
			}

			// player is the camera's own object, so both angles use the same forward vector and
			// the test passes only below the smaller range.
			if (angle < seeRangeHorizontal && cameraAngle < seeRangeVertical ) {
				Debug.DrawRay (transform.position, -direction, Color.green);
				// The ray has no length limit, and a ray that hits nothing yields false.
				if (Physics.Raycast (transform.position, -direction, out hit)) {
				print(hit.collider.gameObject.tag);
					if(hit.collider.gameObject.tag == "Seeyer")
						return true;
					else return false;

				}

			}

		}
		return false;
	}

	void conscChanger() {

		// Update calls this only on seen frames; the HUD value is overwritten, not summed, so the
		// last object to write in a frame wins.
		life -= Time.deltaTime;
		
		if(type == typE.BAD)  {
			Rounder.badPower = adder;
		} else if(type == typE.GOOD) {
			Rounder.goodPower = adder;
		} 
	} 

	void OnDestroy () {
		// Removes this object's remaining adder from the HUD; any type other than GOOD, NOTHING
		// included, subtracts from badPower.
		if(Rounder && type == typE.GOOD) {
			Rounder.goodPower -= adder;
			// Clamped so goodPower never goes below zero.
			if(Rounder.goodPower < 0) {
				Rounder.goodPower = 0;
			}
		}
		else if(Rounder) {
			Rounder.badPower -= adder;
			if(Rounder.badPower < 0) {
				Rounder.badPower = 0;
			}
		}
	} 
}
