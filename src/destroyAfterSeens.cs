/*
 * Destroys `targetDes` once `saw` has ended exactly `seens` sightings.
 */
using UnityEngine;

public class destroyAfterSeens : MonoBehaviour {
	public SawableObject saw;
	public GameObject targetDes;
	public int seens;
	
	private void Update () {
		if(saw.seenCounter == seens){
			Destroy(targetDes);
		}
	}
}
