/*
 * Watches the ConscObject on the same object and runs one reaction once its seenCounter (AFTER) or
 * seeCounter (WHEN) equals seens; with type 0 it then disables that ConscObject, waiting first for
 * a looping sound to fade.
 */
using UnityEngine;

public class afterSeeAction : MonoBehaviour {

	public enum typE{AFTER, WHEN};
	public typE typ;
	private ConscObject comp;
	private bool seen=false;
	public Material mat;
	public GameObject target;
	public int seens = 3;
	public int type=0;
	public Component[] compons;
	public float newDist=14;
	public Behaviour[] beh;

	// Use this for initialization
	void Start () {
		comp = (ConscObject) gameObject.GetComponent(typeof(ConscObject));
	}
	
	// Update is called once per frame
	void Update () {
		if (!seen){
			// The test is equality, not at least, so the reaction fires only on a frame where the
			// counter equals seens exactly.
			if ((typ==typE.AFTER && comp.seenCounter==seens) || (typ==typE.WHEN && comp.seeCounter==seens)){
				seeAction();
				seen=true;
			}
		}
		if (seen && type==0) {
			if (comp.loopSound) {
				if (comp.audioSource.volume<=0.01f) {
					comp.enabled=false;
				}
			} else {
				comp.enabled=false;
			}
		}
	}

	void seeAction(){
		switch (type) {
		case 0:
			comp.minDist=0;
			comp.seeDistance=0.1f;
			if (mat)
				target.renderer.material=mat;
			break;
		case 1:
			comp.seeDistance=newDist;
			comp.type=ConscObject.typE.BAD;
			foreach (Transform child in gameObject.transform) {
				rootMoves moves = (rootMoves) child.GetComponent(typeof(rootMoves));
				moves.enabled=true;
			}
			break;
		case 4:
			foreach (Behaviour behaviour in beh) {
				behaviour.enabled=true;
			}
			break;
		default:
			break;
		}
		// Setting non-zero types to -1 means the disabling branch in Update, which needs type 0,
		// never runs for them.
		if (type!=0)
			type=-1;
	}
}
