using UnityEngine;

/// <summary>
/// Activates the objects when this is destroyed, including on scene unload.
/// </summary>
public class triggerActivateObjectsAfterDestroy : MonoBehaviour {

	public GameObject[] objects;

	void OnDestroy () {
		foreach (GameObject obj in objects) {
			obj.active = true;
		}
	}
}
