/*
 * On start, spawns a copy of `objectToCreate` at the position and rotation of `targetPos`.
 */
using UnityEngine;

public class addObjectAt : MonoBehaviour {

	public GameObject targetPos;
	public GameObject objectToCreate;
	
	private void Start () {
		Instantiate(objectToCreate, targetPos.transform.position,  targetPos.transform.rotation);
	}
}
