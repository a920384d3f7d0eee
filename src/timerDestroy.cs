using UnityEngine;

public class timerDestroy : MonoBehaviour {

	public float timer = 1;
	public GameObject target;

	private void Update () {
		timer -= Time.deltaTime;

		// Destroys target if set, otherwise this object. It checks every frame until that happens.
		if(timer < 0){
			if(target){
				Destroy(target);
			}
			else{
				Destroy(gameObject);
			}
		}
	}
}
