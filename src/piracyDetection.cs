/*
 * Checks the hosting page. On start, page JavaScript sends its URL back to test, which lowercases
 * it and matches it against a fixed allow list in detectPiracy. Outside the web player,
 * detectPiracy just returns true; inside it, an unlisted URL sets pirate, hides the menu and shows
 * the hacked object.
 */
using UnityEngine;

public class piracyDetection : MonoBehaviour {
	[HideInInspector]
	public string fullUrl;
	public GUIText hoster;
	
	public bool pirate;
	
	public GameObject menu;
	
	public GameObject hacked;
	
	
	// Use this for initialization
	void Start () {
		
		pirate=false;
		
		// SendMessage finds this object by its name, so the receiving method must stay named test.
		Application.ExternalEval(
				"UnityObject2.instances[0].getUnity().SendMessage('"+name+"', 'test', document.URL);"
		);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public bool detectPiracy(){
		
		if(!Application.isWebPlayer){
			return true;
		}
		else{
			string url= Application.absoluteURL.ToLower();
			string url2= Application.srcValue.ToLower();
			
			// Matches are exact string comparisons, which is why test lowercases the URL first.
			if(fullUrl=="http://www.lorvefen.example/scary-games/catharsis/play.html"){
				return false;
			}
			
			if(fullUrl=="http://lorvefen.example/scary-games/catharsis/play.html"){
				return false;
			}
			
			if(fullUrl=="https://www.lorvefen.example/scary-games/catharsis/play.html"){
				return false;
			}
			
			if(fullUrl=="https://lorvefen.example/scary-games/catharsis/play.html"){
				return false;
			}
			
			if(fullUrl=="file:///c:/users/garvevik/dropbox/public/webplayer/webplayer.html"){
				return false;
			}
			
			if(fullUrl=="https://dl.dropboxusercontent.com/u/10000000/webplayer/webplayer.html"){
				return false;
			}
			
			
			
			
			pirate=true;
			menu.SetActive(false);
			hacked.SetActive(true);
			
			return true;
		}
		
	
	}
	
	public void test(string arg){
		arg=arg.ToLower();
		fullUrl=arg;
		detectPiracy();
	}
	
}
