/*
 * Builds a row of level progress dots from saved settings when the object starts. Each level gets
 * an off dot; a completed level also gets an on dot, or a half dot plus a highlight if it is the
 * loaded level. prevLevel and nextLevel are placed just outside the row.
 */
using UnityEngine;

public class Dots : MonoBehaviour {
	public GameObject dotOff;
	public GameObject dotOn;
	public GameObject dotHalf;
	public GameObject dotHighLight;
	
	public Vector3 deltaPosition;
	
	
	int onLevel;
	Transform prevLevel;
	Transform nextLevel;
	
	
	
	void Start () {
		nextLevel=transform.FindChild("nextLevel");
		prevLevel=transform.FindChild("prevLevel");
		
		CreateDots();
		transform.localPosition+=deltaPosition;
	}
	
	void CreateDots(){
		// Scene index minus one, so the scene at build index 1 maps to the first dot, i == 0.
		onLevel=Application.loadedLevel-1;
		int count=PlayerPrefs.GetInt("LevelCount");
		// Example: LevelCount 7 gives half 2, dots spaced 0.7 apart from x -2 to 2.2, prevLevel at
		// -3.4 and nextLevel at 3.6.
		float half=(count-1);
		half/=3;
		 prevLevel.localPosition=new Vector3(-half-1.4f,-0.04f,0);
		nextLevel.localPosition=new Vector3(-half+count*0.7f+0.7f,-0.04f,0);
		
		string complete="false";
		for(int i=0;i<count;i++){
			Vector3 pos=new Vector3(-half+i*0.7f,0,0);
			
			dotOff=(GameObject)GameObject.Instantiate( dotOff,pos,transform.rotation);
			dotOff.transform.parent=transform;
			dotOff.transform.localPosition=new Vector3(dotOff.transform.localPosition.x,0,0);
			
			// Only the exact string "true" counts as completed; any other value leaves the dot
			// off.
			complete=PlayerPrefs.GetString("Level"+(i+1));
			if(complete=="true"){
			if(i==onLevel){
					dotHalf=(GameObject)GameObject.Instantiate( dotHalf,pos,transform.rotation);
					dotHalf.transform.parent=transform;
					// A z of -0.05 puts the overlay dot in front of the off dot at the same x.
					dotHalf.transform.localPosition=new Vector3(dotHalf.transform.localPosition.x,0,-0.05f);
					
					dotHighLight=(GameObject)GameObject.Instantiate( dotHighLight,pos,transform.rotation);
					dotHighLight.transform.parent=transform;
					dotHighLight.transform.localPosition=new Vector3(dotHalf.transform.localPosition.x,0,-0.05f);
				}else{
					dotOn=(GameObject)GameObject.Instantiate( dotOn,pos,transform.rotation);
					dotOn.transform.parent=transform;
					dotOn.transform.localPosition=new Vector3(dotOff.transform.localPosition.x,0,-0.05f);
				}
			}
		}
	}
	
	void NextShotGlow(){
		// Shows the first child of nextLevel and runs its animation; NextShotUnGlow below reverses
		// both.
		nextLevel.GetChild(0).renderer.enabled=true;
		nextLevel.animation.Play();
	}
	 void NextShotUnGlow(){
		nextLevel.GetChild(0).renderer.enabled=false;
		nextLevel.animation.Stop();
	}
}
