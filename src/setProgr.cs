/*
 * Writes `prog` into `globals.progr` when this object starts.
 */
using UnityEngine;

public class setProgr : MonoBehaviour {

	public int prog;
	
	private void Start () {
		globals.progr = prog;
	}
}
