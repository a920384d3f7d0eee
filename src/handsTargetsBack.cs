/*
 * Drives one hand target of the player. While the hand is free, it eases between the posNear and
 * posFar poses depending on the arm limb's transition. When it touches a rigidbody in its trigger,
 * it parents itself to that object and builds a kinematic helper object that is jointed to it.
 * Doors get a spring joint and can be pushed, heavier bodies get a default character joint, and
 * light bodies get a locked, breakable one. Restart undoes a grab and is called when the player is
 * too far, the arm drops or the joint is gone. Start and Restart both rely on addRigidBody,
 * because grabbing destroys the hand's own rigidbody.
 */
using UnityEngine;

public class handsTargetsBack : MonoBehaviour {
	
	/// <summary>
	/// Selects which animator integer, handsL or handsR, this hand sets.
	/// </summary>
	public sider side;
	//использовать в других частях, поэтому обьявлен в начале
	public IKLimbC parentLimb;
	//точки возврата в позиции рук игрока
	private Vector3 startp;
	private Quaternion startr;
	private bool returner;
	[HideInInspector]
	public GameObject catched;
	public Transform startParent;
	private Transform startTransform;
	private Quaternion catchRot;
	private Quaternion catchLocRot;
	/// <summary>
	/// Helper object that carries the joint; Restart destroys it, which also removes the joint and
	/// releases the held body.
	/// </summary>
	private GameObject go;
	private GameObject player;
	private float distance;
	private CharacterJoint ch;
	private FixedJoint fi;
	private SpringJoint spr;
	
	private bool smallObj;
	
	/// <summary>
	/// If this joint is destroyed, for example when its break force is exceeded, or it loses its
	/// connected body, Update calls Restart.
	/// </summary>
	private Joint joint;
	
	private myControll pControll;
	//все части игрока, являются дочерними для плечей
	public GameObject posNear;
	public GameObject posFar;
	public BoxCollider boxCol;
	private int maxRot=1;
	public bool doorCatch;
	
	public enum sider{
		L,R
	};
	
	void Start () {
		doorCatch=false;
		addRigidBody();
		startp=transform.localPosition;
		startr=transform.localRotation;
		startTransform=transform;
		// An object tagged Controller carrying myControll must exist, or the next line and every
		// Update throw.
		player=GameObject.FindGameObjectWithTag("Controller");
		pControll=(myControll)player.GetComponent(typeof(myControll));
		returner=false;
	}
	

	void Update () {
		// For example, at 6 units from the player with a helper present the grip is dropped;
		// beyond 1.5 the collider is solid, and within 1.5 it becomes a trigger so grabbing can
		// happen.
		distance=Vector3.Distance(transform.position,player.transform.position);
		
		if(distance>5 && go!=null){
			Restart();
		}
		
		if(distance>1.5){
			gameObject.collider.isTrigger=false;
		}else{
			gameObject.collider.isTrigger=true;
		}
		
		// A lowered arm, below 0.4, resets the hand animation to 0 and drops any hold.
		if(parentLimb.transition<0.4){
			if(side==sider.L){
				pControll.myAnimator.SetInteger("handsL",0);
			}else{
				pControll.myAnimator.SetInteger("handsR",0);
			}
		
			if(catched!=null){
				Restart();
			}
		}
		

		
		
		if(catched!=null){
			
			if(joint!=null && joint.connectedBody!=null){
				if(doorCatch){
					// Raw vertical input of -1, 0 or 1 scales a force of 75 along the player's
					// forward, so backward input pulls the door; full forward input also lifts it
					// by 35.
					joint.connectedBody.rigidbody.AddForce(player.transform.TransformDirection(Vector3.forward)*75*Input.GetAxisRaw("Vertical"));
					if(Input.GetAxisRaw("Vertical")==1){
						joint.connectedBody.rigidbody.AddForce(player.transform.TransformDirection(Vector3.up)*35);
					}
				}else if(joint.connectedBody.rigidbody.mass>1 && Input.GetAxisRaw("Vertical")==1){
					// The force scales with mass, giving the same acceleration for any weight; for
					// example, mass 4 gets a force of 80.
					joint.connectedBody.rigidbody.AddForce(player.transform.TransformDirection(Vector3.forward)*20*joint.connectedBody.rigidbody.mass);//tolkat
				}
			}
			
			
			if(joint==null && go!=null){
				Restart();
			}
			if(joint!=null && joint.connectedBody==null && go!=null){
				Restart();
			}
			
		}else if(parentLimb.transition>0.2){
			transform.localPosition=Vector3.Lerp(transform.localPosition,posFar.transform.localPosition,Time.deltaTime*5);
		}else{
			// Lerp clamps its factor to 1, so at 60 fps (0.0167 × 100 ≈ 1.67) the hand jumps
			// straight to posNear.
			transform.localPosition=Vector3.Lerp(transform.localPosition,posNear.transform.localPosition,Time.deltaTime*100);
			transform.localRotation=Quaternion.Lerp(transform.localRotation,startr,Time.deltaTime*20);
		}
	}
	
	void Restart(){
		// Must come first, because a grab destroys the rigidbody and disables both colliders.
		addRigidBody();
		transform.parent=startParent;
		transform.localScale=new Vector3(0.2f,0.2f,0.2f);
		transform.position=startTransform.position;
		transform.localPosition=startTransform.localPosition;
		transform.localPosition=startp;
		Destroy(go);
		catched=null;
		returner=true;
		
		doorCatch=false;
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject){
				// Receivers are optional, so objects without a Touch method are unaffected.
				other.gameObject.SendMessage("Touch",SendMessageOptions.DontRequireReceiver);
				}
	}
	
	void OnTriggerStay(Collider other){
	if(catched==null){
	
	doorCatch=false;
	
		// A key is consumed instead of grabbed when the arm is raised past 0.6.
		if(other.gameObject.tag=="key" &&  parentLimb.transition>0.6){
			Destroy(other.gameObject);
			return;
		}
	
		if(other.gameObject.tag!="Controller" && other.gameObject.tag!="EditorOnly"){
			returner=false;
			// Grabbing needs a raised arm above 0.2 and a rigidbody on the other object.
			if(parentLimb.transition>0.2 && catched==null && other.rigidbody){
				catched=other.gameObject;
				// Parenting to the caught object makes the hand follow it while it is held.
				transform.parent=catched.transform;
				catchRot=new Quaternion();
				catchRot.x=catched.rigidbody.transform.rotation.x;
				catchRot.y=catched.rigidbody.transform.rotation.y;
				catchRot.z=catched.rigidbody.transform.rotation.z;
					
				catchLocRot=new Quaternion();
				catchLocRot.x=catched.rigidbody.transform.localRotation.x;
				catchLocRot.y=catched.rigidbody.transform.localRotation.y;
				catchLocRot.z=catched.rigidbody.transform.localRotation.z;

				// With both colliders off and the rigidbody destroyed, the hand stops colliding
				// and triggering until Restart.
				BoxCollider a = gameObject.GetComponent("BoxCollider") as BoxCollider;
				a.enabled=false;
				
				SphereCollider b = gameObject.GetComponent("SphereCollider") as SphereCollider;
				b.enabled=false;

				Destroy(rigidbody);
				
				go=new GameObject("dragger_"+name);
				// The helper's rigidbody is made kinematic with no gravity in each branch, so the
				// jointed object hangs from a fixed anchor that moves with startParent.
				Rigidbody goR=go.AddComponent("Rigidbody") as Rigidbody;
				


				// Doors use a spring with spring 11.5, damper 7.5 and up to 0.1 of slack, so they
				// can still swing; doorCatch enables the push forces in Update.
				if(other.collider.gameObject.tag=="Doors"){
										
					
					if(side==sider.L){
						pControll.myAnimator.SetInteger("handsL",1);
					}else{
						pControll.myAnimator.SetInteger("handsR",1);
					}
					
					SpringJoint s=go.AddComponent("SpringJoint") as SpringJoint;
					goR.isKinematic=true;
					goR.useGravity=false;
					
					go.transform.position=transform.position;
					go.transform.localPosition=transform.localPosition;
					go.transform.parent=startParent;
						
						
					s.transform.position=transform.position;
					s.transform.localPosition=transform.localPosition;
						
					s.spring=11.5f;
					s.damper=7.5f;
					s.maxDistance=0.1f;
					s.minDistance=0;
						
					s.connectedBody=other.rigidbody;
					other.gameObject.SendMessage("Catch",SendMessageOptions.DontRequireReceiver);
					joint=s;
					smallObj=false;
					doorCatch=true;
					}else if(other.collider.gameObject.rigidbody.mass>3){
						
		
					
					if(side==sider.L){
						pControll.myAnimator.SetInteger("handsL",1);
					}else{
						pControll.myAnimator.SetInteger("handsR",1);
					}
					
					// Bodies heavier than 3 get a character joint with default limits.
					ch=go.AddComponent("CharacterJoint") as CharacterJoint;
					goR.isKinematic=true;
					goR.useGravity=false;
						
					ch.transform.position=transform.position;
					ch.transform.localPosition=transform.localPosition;
					
					ch.transform.parent=startParent;
					
					ch.transform.position=transform.position;
					ch.transform.localPosition=transform.localPosition;
					ch.connectedBody=other.rigidbody;
					joint=ch;

					
					smallObj=false;
					}else{
						
						if(side==sider.L){
						pControll.myAnimator.SetInteger("handsL",1);
						}else{
							pControll.myAnimator.SetInteger("handsR",1);
						}
				
					ch=go.AddComponent("CharacterJoint") as CharacterJoint;
					goR.isKinematic=true;
					goR.useGravity=false;
						
					ch.transform.position=transform.position;
					ch.transform.localPosition=transform.localPosition;
					
					ch.transform.parent=startParent;
					
					ch.transform.position=transform.position;
					ch.transform.localPosition=transform.localPosition;
						
						// Near-zero limits with no damping lock twist and swing, so a light object
						// is held rigidly; a break force of 150 lets a hard impact snap it, and
						// Update then restarts.
						float limit=0.000001f;
						float damper=0;
						
						SoftJointLimit loC=new SoftJointLimit();
						loC.damper=damper;
						loC.limit=limit;
						ch.lowTwistLimit=loC;
						
						SoftJointLimit hiC=new SoftJointLimit();
						hiC.damper=damper;
						hiC.limit=limit;
						ch.highTwistLimit=hiC;
						
						SoftJointLimit s1Cio=new SoftJointLimit();
						s1Cio.damper=damper;
						s1Cio.limit=limit;
						ch.swing1Limit=s1Cio;
						
						SoftJointLimit s2Cio=new SoftJointLimit();
						s2Cio.damper=damper;
						s2Cio.limit=limit;
						ch.swing2Limit=s2Cio;
						
						SoftJointLimit s3Cio=new SoftJointLimit();
						s3Cio.damper=damper;
						s3Cio.limit=limit;
						ch.swing1Limit=s3Cio;
						
						ch.breakForce=150;
						ch.connectedBody=other.rigidbody;
						joint=ch;
						
					smallObj=true;
				}
			}
		}
	}
}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject!=gameObject){
			returner=true;
		}
	}
	
	void addRigidBody(){
		// A very light body (0.01) with drag 5 and no gravity; its constraints leave it free to
		// move only along X and rotate only about Z.
		Rigidbody r=gameObject.AddComponent<Rigidbody>();
		r.mass=0.01f;
		r.drag=5;
		r.angularDrag=0.1f;
		r.useGravity=false;
		r.isKinematic=false;
		r.constraints=RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		
		// Expects both a BoxCollider and a SphereCollider on this object.
		BoxCollider a = gameObject.GetComponent("BoxCollider") as BoxCollider;
		a.enabled=true;
		
		SphereCollider b = gameObject.GetComponent("SphereCollider") as SphereCollider;
		b.enabled=true;
	}
	
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag=="Controller"){
			// Ignores further contacts between this hand and the player's character motor.
			Physics.IgnoreCollision(collider,pControll.charMotor.collider);
		}
	}
}
