/*
 * On start plays `sound` and targets a local x 3.7 units lower. Each frame it eases x toward that
 * target and z scale toward 2.225.
 */
using UnityEngine;

public class bookCaseBlock : MonoBehaviour {

	public AudioClip sound;

	private float targetPosX;
	private AudioSource audioSource;

	private void Start () {
		targetPosX = gameObject.transform.localPosition.x - 3.7f;

		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.playOnAwake = false;
		audioSource.clip = sound;
		audioSource.loop = false;
		audioSource.Play();
	}
	
	private void Update () {

		Vector3 scaleT = transform.localScale;
		Vector3 positionT = transform.localPosition;

		// Closes a `deltaTime`×5 share of the gap, about 8% per frame at 60 fps, so it approaches
		// without arriving exactly.
		scaleT.z = Mathf.Lerp(scaleT.z, 2.225f, Time.deltaTime * 5);
		positionT.x = Mathf.Lerp(positionT.x, targetPosX, Time.deltaTime * 5);

		transform.localPosition = positionT;
		transform.localScale = scaleT;
	}
}
