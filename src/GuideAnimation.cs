/*
 * Sets the guide animation's speed from input. The first click sets normal speed, and later clicks
 * speed it up to 1.8. Escape jumps to the end, and OnStop freezes it.
 */
using UnityEngine;

public class GuideAnimation : MonoBehaviour {

	bool isPlaying;

	void Start () {
		isPlaying=false;
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			if(isPlaying){
				animation[animation.clip.name].speed=1.8f;
			}else{
				animation[animation.clip.name].speed=1.0f;
				isPlaying=true;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(animation.isPlaying){
				animation[animation.clip.name].time=animation[animation.clip.name].length;
			}
		}
		
	}
	
	void OnStop(){
		isPlaying=false;
		animation[animation.clip.name].speed=0;
	}
}
