/*
 * Fades a sprite overlay by stepping alpha every 0.02 seconds until a limit is reached, then the
 * step method cancels itself. half darkens to 0.5 and shows the close child, In fades to clear,
 * Out fades to opaque black, and lose goes white to 0.8 and then back. alpha is shared, so each
 * fade continues from where the last one stopped.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	float alpha;
	Color halpha;
	SpriteRenderer sr;
	
	/// <summary>
	/// Alpha change per tick; at 0.01 a full fade from 0 to 1 takes 100 ticks, about 2 seconds.
	/// </summary>
	public float speed=0.01f;
	
	void Start () {
		sr=GetComponent<SpriteRenderer>();
		renderer.enabled=true;
		transform.GetChild(0).renderer.enabled=false;
		transform.GetChild(0).collider2D.enabled=false;
		
		halpha=sr.color;
		alpha=0;
	}
	
	void Update () {
	
	}
	
	void half(){
			
			halpha=new Color(0,0,0,0);
		CancelInvoke("IN");
		InvokeRepeating("Half",0,0.02f);
		collider2D.enabled=true;
		
		transform.GetChild(0).renderer.enabled=true;
		transform.GetChild(0).collider2D.enabled=true;
		// Tells the parent's Click component that the overlay is up; In clears the flag again.
		transform.parent.GetComponent<Click>().fade=true;
	}
	
	void In(){
		
		// Keeps the current alpha, so the fade back starts from black at its present opacity.
		halpha=new Color(0,0,0, halpha.a );
		CancelInvoke("Half");
		InvokeRepeating("IN",0,0.02f);
		
		collider2D.enabled=false;
		transform.GetChild(0).renderer.enabled=false;
		transform.GetChild(0).collider2D.enabled=false;
		transform.parent.GetComponent<Click>().fade=false;
		
		
	}
	
	void Out(){
		
		collider2D.enabled=false;
		// Invoke timers follow Time.timeScale, so restoring 1 lets the fade run if the game was
		// paused.
		Time.timeScale=1;
		halpha=new Color(0,0,0,0);
		InvokeRepeating("OUT",0,0.02f);
	}
	
	void lose(){
		halpha=new Color(1,1,1,0);
		InvokeRepeating("Lose",0,0.02f);
		
	}
	
	void Half(){
	
		alpha+=speed;
			halpha.a=alpha;
		sr.color=halpha;
		if(alpha>0.5f){
			alpha=0.5f;
			CancelInvoke("Half");
		}
		halpha.a=alpha;
		sr.color=halpha;
	}
	void IN(){
	
		alpha-=speed;
		
		if(alpha<0){
			alpha=0;
			CancelInvoke("IN");
			
		
		}
		halpha.a=alpha;
		sr.color=halpha;
	}
	void OUT(){
		alpha+=speed;
		
		if(alpha>1){
			alpha=1;
			CancelInvoke("OUT");
		}
		halpha.a=alpha;
		sr.color=halpha;
	}
	void Lose(){
		alpha+=speed;
		
		if(alpha>0.8f){
			alpha=0.8f;
			CancelInvoke("Lose");
			// Once the white flash peaks, IN immediately fades it back to zero.
			InvokeRepeating("IN",0,0.02f);
		}
		
		halpha.a=alpha;
		sr.color=halpha;
	}
	
	
	void DisableClose(){
		transform.GetChild(0).renderer.enabled=false;
		transform.GetChild(0).collider2D.enabled=false;
	}
}
