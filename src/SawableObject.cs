/*
 * Decides each frame whether this object is in the player's view and counts sightings.
 * `seeCounter` adds up seconds in view, and `seenCounter` goes up by one each time a sighting
 * ends. A check passes by distance alone, or by angle limits against the player's and the camera's
 * forward plus a raycast that must hit "Controller". KEY-type objects reset `pickTextControll.see`
 * while in view and when a sighting ends.
 */
using UnityEngine;

public class SawableObject : MonoBehaviour {

	public enum typE{
		KEY,
		NOTHING
	}

	public float angle;
	public float distanceToPlayer;
	public typE type = typE.KEY;
	public float seeRangeHorizontal = 25;
	public float seeRangeVertical = 25;
	public float seeDistance = 5;
	[HideInInspector]
	public int seenCounter;
	[HideInInspector]
	public bool see;
	
	public float seeCounter;
	private float NotSeeCounter;

	private bool seen;
	private GameObject player;
	private Camera cammera;

	private void Start () {
		gameObject.tag = "Object";
		player = GameObject.FindGameObjectWithTag("Player");
		cammera = GameObject.FindGameObjectWithTag("MainCamera").camera;
	}

	private void Update () {
		see = canSeePlayer();

		if(see){
			if(type != typE.NOTHING){
				pickTextControll.see = 0;
			}

			seen = true;
			seeCounter += Time.deltaTime;
		}
		else{
			if(seen){
				if(type != typE.NOTHING){
					pickTextControll.see = 0;
				}

				seenCounter ++;
				seen = false;
			}
			NotSeeCounter += Time.deltaTime;
		}
	}
	private bool canSeePlayer(){
		RaycastHit hit;
		// The direction points from the player to this object, so the ray is cast along the
		// negated direction, back toward the player.
		Vector3 direction = transform.position - player.transform.position;

		distanceToPlayer = Vector3.Distance(transform.position, player.transform.position);
		angle = Vector3.Angle(direction, player.transform.forward);
		float camAngle = Vector3.Angle(direction, cammera.transform.forward);

		// Within 2.6 units the object counts as seen, with no angle or ray test.
		if(distanceToPlayer < 2.6f){
			return true;
		}
		else if(distanceToPlayer < seeDistance && angle < seeRangeHorizontal && camAngle < seeRangeVertical){

			if(Physics.Raycast(transform.position, -direction, out hit, seeDistance)){
				if(hit.transform.tag == "conscLight"){
					// Turns off collisions between a "conscLight" collider and this one, and moves
					// it to the Ignore Raycast layer so later casts pass it.
					Physics.IgnoreCollision(hit.collider, collider);
					hit.collider.gameObject.layer = 2;
				}

				if(hit.transform.tag == "Controller"){
					return true;
				}
				else{
					return false;
				}
			}
			else{
				return false;
			}
		}
		else{
			return false;
		}
	}
}
