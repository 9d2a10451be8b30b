/*
 * Swaps the button between its pause and play sprites and renames it resume or pause to match. The
 * pause symbol child is detached at start, shown by Symbol and hidden on resume.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
		public Sprite play;
		public Sprite pause;
		
		Transform pauseSymbol;
	void Start () {
		pauseSymbol=transform.GetChild(0);
		transform.DetachChildren();
		pauseSymbol.position=new Vector3(0,0,-8);
	}
	
	void OnPause(){
		
		GetComponent<SpriteRenderer>().sprite=play;
		transform.name="resume";
	}
	void OnResume(){
		
		GetComponent<SpriteRenderer>().sprite=pause;
		transform.name="pause";
		
		pauseSymbol.renderer.enabled=false;
	}
	
	void Symbol(){
		pauseSymbol.renderer.enabled=true;	
	}
}
