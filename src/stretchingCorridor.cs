/*
 * Sets the x scale from the x distance between distTarget and the player. It does so only when the
 * target lies on the player's lower-x side.
 */
using UnityEngine;

public class stretchingCorridor : MonoBehaviour {
	
	GameObject player;
	
	public GameObject distTarget;
	
	public float distt = 0f;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Mathf.Abs(distTarget.transform.position.x - player.transform.position.x);
		Vector3 stretching = transform.localScale;
		
		distt = distance;
		
		if (distance > 20f) {
		stretching.x = 0.05f;
		}
		else {
		
		// Example: distance 2 gives 3.85 / 5 = 0.77; any distance of 1.54 or less clamps to 1.
		if (distTarget.transform.position.x < player.transform.position.x) 	stretching.x = 3.85f / (distance * 2.5f);
		if (stretching.x > 1) stretching.x = 1;
		
		transform.localScale = stretching;
		}
	}
}
