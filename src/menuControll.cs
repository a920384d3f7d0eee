/*
 * The static go value picks the scene action. A nonzero value starts the fader, and once its alpha
 * passes 0.499 the Menu scene loads for -1, with gameStarts counted, or the loading text shows for
 * 1.
 */
using UnityEngine;

public class menuControll : MonoBehaviour {
	
	public fader fade;
	public GUIText loadingTxt;
	public GameObject progressTxt;
	
	public GUITexture[] gui = new GUITexture[3];

	//-1 if out
	
	public static int go=0;//0 default,1 level 1,2 level 2

	private Color col;
	void Start () {
		Screen.lockCursor=false;
		Time.timeScale=1;
		// go is static and keeps its value across scene loads, so it is reset here.
		go=0;
		col=new Color(255,255,255);
		col.a=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(go!=0){
			fade.fade=true;
			if(go==1){
				col.a=fade.alpha;
				fade.gui.color=col;
			}
			if(fade.alpha>0.499f){
				switch(go){
					case -1:globals.gameStarts++;Application.LoadLevel("Menu");break;
					case 1:loadingTxt.color=Color.black;progressTxt.SetActive(true);break;
				}
			}
		}
	}
}
