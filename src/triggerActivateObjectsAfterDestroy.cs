using UnityEngine;

/// <summary>
/// Activates the objects when this is destroyed, including on scene unload.
/// </summary>
public class triggerActivateObjectsAfterDestroy : MonoBehaviour {

	public GameObject[] objects;

	void OnDestroy () {
		foreach (GameObject obj in objects) {
			// A listed object that the unload has destroyed first is passed over.
			if (obj) obj.active = true;
		}
	}
}
