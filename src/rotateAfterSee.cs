/*
 * Rotates the object by rot each time the seen counter changes; an all-zero rot is replaced once
 * by random angles.
 */
using UnityEngine;

public class rotateAfterSee : MonoBehaviour {
	
	public SawableObject saw;
	
	public Vector3 rot;
	int lastSeens;
	
	// Update is called once per frame
	void Update () {
		
		if(saw.seenCounter!=lastSeens){
			if(rot.x==0&&rot.y==0&&rot.z==0){
				rot.x=Random.Range(0,360);
				rot.y=Random.Range(0,360);
				rot.z=Random.Range(0,360);
			}
			transform.Rotate(rot);
			lastSeens=saw.seenCounter;	
		}
		
		
		
	}
}
