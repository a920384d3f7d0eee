/*
 * Drives four GUITexture rings from three power inputs. Update sums the inputs into power and
 * takes a signed balance with badPower counted as negative. The sign of that balance picks a mode,
 * and an end mode replaces it when ConscLevel's DEAD or FINISH flag is set. Each mode eases each
 * ring's size offsets and color values toward random or oscillating targets and moves the shared
 * consc.consc. Start records each ring's base size before Update uses it.
 */
using UnityEngine;
public class RoundField : MonoBehaviour {
	
	public float power;
	public float goodPower;
	public float badPower;
	public float lightPower;
	
	public GUITexture[] rounds = new GUITexture[4];
	public Texture tt;
	ConscLevel consc;
	public int action;
	float cPower;
	public float wdth;
	
	/// <summary>
	/// Each row belongs to one ring: columns 0 and 1 hold its base width and height, 2 and 3 its
	/// size offsets, 4 its tracked alpha, and 5 its tracked red or blue, depending on the mode.
	/// </summary>
	float[,] sizes = new float[4, 6];
	
	// Use this for initialization
	void Start () {
		AudioListener.volume = globals.audioVolume;
		
		consc = (ConscLevel)GameObject.FindGameObjectWithTag("Controller").GetComponent(typeof(ConscLevel));
		
		for (int i = 0; i < rounds.Length; i++) {
			sizes[i, 0] = rounds[i].pixelInset.width;
			sizes[i, 1] = rounds[i].pixelInset.height;
			sizes[i, 2] = 0;
			sizes[i, 3] = 0;
			sizes[i, 4] = 0;
			sizes[i, 5] = 0;
		}
		
		tt = Resources.Load("Assets/tex/Hud/RounderMild.png") as Texture;
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		power = badPower + goodPower + lightPower;
		
		// Example: bad 3, good 1 and light 1 give power 5 and p -1, so action is -1.
		float p = -badPower + goodPower + lightPower;
		
		if (p > 0) {
			action = 1;
		} else if (p < 0) {
			action = -1;
		} else {
			action = 0;
		}
		
		// When p is nearly balanced, consc rises by about 0.3 per second.
		if (p < 0.25f && p > -0.25f) {
			consc.consc += Time.deltaTime / 3.3f;
		}
		
		
		// Smooths power by moving cPower 10% of the gap each frame, so going from 0 toward 5 it
		// reads 0.5, then 0.95.
		cPower -= (cPower - power) * 0.1f;
		
		// This check comes after the consc changes above, so the end mode replaces the chosen mode
		// for every ring.
		if (ConscLevel.DEAD || ConscLevel.FINISH) {
			action = -2;
		}
		
		for (int i = 0; i < rounds.Length; i++) {
			
			switch (action) {
				
			case 0:
				float c = consc.consc / 7.5f;
				// Each offset moves 25% toward a random target whose upper bound grows with consc,
				// and the sign of the base size keeps the offset growing the same way as the base.
				sizes[i, 2] += ((Random.Range(-15f, 155f * c) * Mathf.Sign(sizes[i, 0])) - sizes[i, 2]) * 0.25f;
				sizes[i, 3] += ((Random.Range(-30f, 420f * c) * Mathf.Sign(sizes[i, 1])) - sizes[i, 3]) * 0.25f;
			
				rounds[i].pixelInset = new Rect(rounds[i].pixelInset.x, rounds[i].pixelInset.y, sizes[i, 0] + sizes[i, 2], sizes[i, 1] + sizes[i, 3]);
			
				Color col;
				col = rounds[i].color;
			
				c = (consc.consc + Random.Range(0.0f, 10.0f)) / 165.0f;
				sizes[i, 4] += (c - rounds[i].color.a) * 0.64f;
				col.a = sizes[i, 4];
				col.r -= col.r * 0.05f;
				col.g -= col.g * 0.05f;
				col.b -= col.b * 0.05f;
				rounds[i].color = col;
			
				break;
			case -1:
				float x = (badPower - lightPower / 5f);
				// Consc rises by (bad - light/5)*3 per second while it is at most 100, so the last
				// step can carry it past 100.
				if (consc.consc <= 100) {
					consc.consc += x * Time.deltaTime * 3;
				}
				
				c = 2f + (consc.consc / 40f);
				
				float xs = 0f;
				float ys = 0f;
				float koof;
				if (badPower == 0) {
					xs = 140.0f;
					ys = 410.0f;
					koof = 0.15f;
				} else {
					koof = 0.4f;
				}
				
				// Above 60, c becomes consc/25 and a fixed 0.35 rate replaces the
				// badPower-dependent bounds; at consc 100 the width targets reach up to 700.
				if (consc.consc > 60) {
					c = consc.consc / 25f;
					sizes[i, 2] += ((Random.Range(-15f, 175f * c) * Mathf.Sign(sizes[i, 0])) - sizes[i, 2]) * 0.35f;
					sizes[i, 3] += ((Random.Range(-30f, 450f * c) * Mathf.Sign(sizes[i, 1])) - sizes[i, 3]) * 0.35f;
				} else {
					sizes[i, 2] += ((Random.Range(-15f, (175.0f - xs) * c) * Mathf.Sign(sizes[i, 0])) - sizes[i, 2]) * (koof + 0.1f);
					sizes[i, 3] += ((Random.Range(-30f, (450.0f - ys) * c) * Mathf.Sign(sizes[i, 1])) - sizes[i, 3]) * (koof + 0.1f);
				}
				
				rounds[i].pixelInset = new Rect(rounds[i].pixelInset.x, rounds[i].pixelInset.y, sizes[i, 0] + sizes[i, 2], sizes[i, 1] + sizes[i, 3]);
			
				col = rounds[i].color;
				
				c = 0.35f + Random.Range(0.0f, 0.35f + (consc.consc / 380.0f));
				sizes[i, 4] += ((c * (cPower - lightPower * 2f)) - rounds[i].color.a) * (koof);
				
				// With badPower under 10, a tracked alpha above 0.2 snaps to 0.225, which is then
				// shown as an alpha of 0.51.
				if (badPower < 10) {
					if (sizes[i, 4] > 0.2f) {
						sizes[i, 4] = 0.225f;
					}
				}
				
				col.a = sizes[i, 4] * 1.6f + 0.15f;
				
				c = Random.Range(0.125f, 0.225f + (consc.consc / 400.0f));
				sizes[i, 5] += ((c * (cPower - lightPower * 3f)) - rounds[i].color.r) * (koof + 0.3f);
				col.r = sizes[i, 5];
				
				col.g -= col.g * 0.1f;
				col.b -= col.b * 0.1f;
				
				rounds[i].color = col;
			
				break;
			case 1:
				x = goodPower + lightPower / 6.0f;
				
				if (consc.consc > goodPower) {
					consc.consc -= (goodPower + lightPower / 2.0f) * Time.deltaTime / 2f; // Come back birdy!
				}
				
				// Offsets are set directly rather than eased: 75 and 125 in the sign of the base
				// size, plus a wobble scaled by x + 2*light; good 2 with light 0 gives a width
				// offset of 75 ± 10.
				sizes[i, 2] = (75.0f * Mathf.Sign(sizes[i, 0])) - (Mathf.Sin(Time.time * 4.25f) * 10.0f * (x + lightPower * 2f) / 2.0f);
				sizes[i, 3] = (125.0f * Mathf.Sign(sizes[i, 1])) + (Mathf.Cos(Time.time * 4.25f) * 20.0f * (x + lightPower * 2f) / 2.0f);
			
				rounds[i].pixelInset = new Rect(rounds[i].pixelInset.x, rounds[i].pixelInset.y, sizes[i, 0] + sizes[i, 2], sizes[i, 1] + sizes[i, 3]);
			
				col = rounds[i].color;
			
				c = 0.3f + Random.Range(0.0f, 0.3f);
				sizes[i, 4] += ((c * (cPower + lightPower)) - rounds[i].color.a) * 0.05f;
				col.a = sizes[i, 4];
				
				col.r -= col.r * 0.05f;
				
				c = 0.1f + Random.Range(0.0f, 0.065f);
				sizes[i, 5] += ((c * (cPower + lightPower / 2f)) - rounds[i].color.b) * 0.3f;
				col.g = 0f;
				col.b = sizes[i, 5];
			
				rounds[i].color = col;
			
				break;
			case -2:
				// Offsets reach toward targets scaled by ConscLevel.t, while alpha falls 10% each
				// frame.
				c = ConscLevel.t;
				sizes[i, 2] += ((Random.Range(-15f, 175f * c) * Mathf.Sign(sizes[i, 0])) - sizes[i, 2]) * 0.3f;
				sizes[i, 3] += ((Random.Range(-30f, 450f * c) * Mathf.Sign(sizes[i, 1])) - sizes[i, 3]) * 0.3f;
			
				rounds[i].pixelInset = new Rect(rounds[i].pixelInset.x, rounds[i].pixelInset.y, sizes[i, 0] + sizes[i, 2], sizes[i, 1] + sizes[i, 3]);
			
				col = rounds[i].color;
			
				sizes[i, 4] = rounds[i].color.a - rounds[i].color.a * 0.1f;
				col.a = sizes[i, 4];
				
				rounds[i].color = col;
			
				break;
			
			}
		}
	}
}
