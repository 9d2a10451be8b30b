/*
 * Loads levelName on Next, or after a delay via Next1. A click stops the animation unless a root
 * object named Exit exists.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public string levelName;
	
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			if(!transform.Find("/Exit")){
				animation.Stop();
			}
		}
	}
	
	void Next(){
		Application.LoadLevel(levelName);
	}
	
	void Next1(float time){
		Invoke("Next",time);
	}
}
