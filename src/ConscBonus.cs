/*
 * Unity component that, while its lifetime runs, steers a RoundField's good or bad power by the
 * consciousness level found on the object tagged "Controller". Its first frame can also show hint
 * text chosen by globals.statues. Destroying it zeroes the power it drove.
 */
using UnityEngine;

public class ConscBonus : MonoBehaviour {
	public enum typE{GOOD,BAD};
	public typE type = new typE();
	public AudioClip bonus;
	private RoundField rounder;
	private ConscLevel consc;

	public float min=5;
	public float max=75;

	public float lifeTime=5f;
	public float power=1.5f;

	// Use this for initialization
	void Start () {
		rounder=(RoundField)GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(RoundField));  
		consc=(ConscLevel)GameObject.FindGameObjectWithTag("Controller").GetComponent(typeof(ConscLevel));  

	
	}
	// Update is called once per frame
	void Update () {
		// Once lifeTime runs out, the last power set stays until OnDestroy clears it.
		if(lifeTime > 0){
			switch (type){
			case typE.GOOD:
				// Holds only on the first Update, before the decrement below changes the starting
				// value of 5.
				if(lifeTime == 5){
					if(globals.statues==1){
						pickTextControll.text="These things disappearing when I look on them for a while\nI remember it from somewhere...";
						pickTextControll.see=6.5f;
					}
					if(globals.statues==2){
						pickTextControll.text="I have to look at them to make it disappear.";
						pickTextControll.see=5f;
					}
					if(globals.statues>=12){
						pickTextControll.text="Congratulations! You got'em all!\nHold 'G' and 'R' then hold 'i' and press 'P' keys for reward!";
						pickTextControll.see=10f;
                       globals.audioSource.clip=bonus;
                       globals.audioSource.Play();
					}
				}
				
				// With min 5, a level of 10 gives goodPower 1.5, and a level of 5 gives 0.
				if(consc.consc>min){
					rounder.goodPower=power;
				}else{
					rounder.goodPower=0.0f;
				}
				
				break;
			case typE.BAD:					
				if(consc.consc<max){
					rounder.badPower=power;
				}else{
					rounder.badPower=0.0f;
				}

					
				break;
			
				
			}

			

		}

		lifeTime -= Time.deltaTime;
	}

	void OnDestroy (){

		if(type==typE.BAD){
			rounder.badPower=0.0f;
		}else{
			rounder.goodPower=0.0f;
		}
	}




}
