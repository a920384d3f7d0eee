/*
 * On start, activates every object in `objs`, then removes this component so it runs only once.
 */
using UnityEngine;

public class activateThisObject : MonoBehaviour {

	public GameObject[] objs;
	
	private void Start () {
		foreach(GameObject gb in objs){
			gb.SetActive(true);
		}

		Destroy(this);
	}
}
