/*
 * Watches the ConscObject on the same object. When its life runs out, turns it into a weak BAD
 * source with a death-breath clip, clears both HUD powers and sets life to infinity so this runs
 * once. From then on, each ended sighting reshuffles the two page materials at random from
 * `pagesD`.
 */
using UnityEngine;

public class bookAfterRead : MonoBehaviour
{
	private ConscObject comp;
	private int lastSeens;
	private bool seen;

	public GameObject page1;
	public GameObject page2;
	public Material[] pagesD;

	private RoundField Rounder;
	
	
	private void Start()
	{

		comp = (ConscObject)gameObject.GetComponent(typeof(ConscObject));
		Rounder = (RoundField)GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(RoundField));
	}
	
	private void Update()
	{
		if(comp.life <= 0)
		{
			comp.audioSource.clip = (AudioClip)Resources.LoadAssetAtPath("Assets/sfx/elements/deathBreath.ogg", typeof(AudioClip));
			
			Rounder.goodPower = 0;
			Rounder.badPower = 0;
			
			comp.type = ConscObject.typE.BAD;
			comp.power = 0.4f;
			
			comp.life = Mathf.Infinity;
		}
		// This also holds when life starts infinite.
		if(comp.life == Mathf.Infinity)
		{
			if(!seen)
			{
				seen = true;

				page1.renderer.material = pagesD[Mathf.RoundToInt(Random.Range(0, pagesD.Length))];
				page2.renderer.material = pagesD[Mathf.RoundToInt(Random.Range(0, pagesD.Length))];
			}
			else if(!comp.see && lastSeens != comp.seenCounter)
			{
				lastSeens = comp.seenCounter;
				seen = false;
			}
		}
	}
}
