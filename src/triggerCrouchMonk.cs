/*
 * Hides the renderer at start. Once consc.seenCounter passes 1, every frame the player is within
 * 10 units adds one to it. At exactly 3 the renderer turns opaque, and past 4 the toDisappear fade
 * is enabled.
 */
using UnityEngine;

public class triggerCrouchMonk : MonoBehaviour {
	
	public Animator an;
	
	public Renderer rend;
	Color noTransparent;
	
	public ConscObject consc;
	
	public toDisappear disap;
	
	GameObject player;
	
	float dis = 11;
	
	// Use this for initialization
	void Start () {
		noTransparent = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b);
		Color transparent = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, 0f);
		rend.material.color = transparent;
		
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		an.SetInteger("State", 3);
		
		// This check runs before the increment. Example: counter 2 with the player near becomes 3,
		// then shows next frame, then reaches 4 and 5, which enables disap.
		if (consc.seenCounter == 3) rend.material.color = noTransparent;
		
		if (consc.seenCounter > 1) {
		dis = Vector3.Distance(transform.position, player.transform.position);
		
		if (dis < 10) consc.seenCounter ++;
		
		if (consc.seenCounter > 4) disap.enabled = true;
		}
	}
}
