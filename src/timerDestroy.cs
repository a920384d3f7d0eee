using UnityEngine;

public class timerDestroy : MonoBehaviour {

	public float timer = 1;
	public GameObject target;

	private void Update () {
		timer -= Time.deltaTime;

		// Destroys target if set, otherwise this object, then stops.
		if(timer < 0){
			if(target){
				Destroy(target);
				enabled = false;
			}
			else{
				Destroy(gameObject);
			}
		}
	}
}
