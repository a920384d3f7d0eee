using UnityEngine;

/// <summary>
/// Fades a light up while the ConscObject reports see and down otherwise; once its counter passes
/// seeTime, it counts a statue, spawns the particle and destroys the object.
/// </summary>
public class bonusObject : MonoBehaviour {

	public enum Type{STATUE};
	private ConscObject conscObject;
	public Type type;
	public GameObject particle;
	public float seeTime=5;
	public Light bonusLight;   
	void Start () {
		conscObject = (ConscObject) GetComponent(typeof(ConscObject));
	}
	
	// Update is called once per frame
	void Update () {
		if (bonusLight){
			if (conscObject.see){
				// This eases toward 7; fading out uses twice this rate.
				bonusLight.intensity = Mathf.Lerp(bonusLight.intensity, 7 , Time.deltaTime * 2);
			} else {
				bonusLight.intensity = Mathf.Lerp(bonusLight.intensity, 0 , Time.deltaTime * 4);
			}
		}
		if (conscObject.counter>seeTime){	
			// Add bonus and self destruct
			if (type==Type.STATUE){
				globals.statues++;
			}
			Instantiate(particle, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
