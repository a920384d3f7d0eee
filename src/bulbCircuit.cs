/*
 * On start disables the Flicker, sets the light to white at intensity 7.5, swaps the material and
 * plays `audio` once. Then it dims the light toward zero each frame.
 */
using UnityEngine;

public class bulbCircuit : MonoBehaviour {

	public GameObject light;
	public Flicker fl;
	public Material mat;
	public AudioClip audio;
	private AudioSource audioSource;
	
	private void Start () {
		fl.enabled = false;
		light.light.color = Color.white;
		light.light.intensity = 7.5f;

		renderer.material = mat;

		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.playOnAwake = false;
		audioSource.clip = audio;
		audioSource.loop = false;
		audioSource.Play();
	}
	
	private void Update () {
		light.light.intensity = Mathf.Lerp(light.light.intensity, 0, Time.deltaTime * 10);
	}
}
