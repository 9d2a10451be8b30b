/*
 * Opens or closes a slide-out menu with animations. Four seconds after opening, it closes the menu
 * if there were no taps since it opened. Otherwise it checks again every six seconds.
 */
using UnityEngine;

public class HideMenu : MonoBehaviour {
	
	bool toggle=false;
	
	
	void Update () {
		if(Input.GetMouseButtonDown(0)&&toggle==true){
			tapCount++;
		}
	}

	void Enable(){
		// Dividing by timeScale keeps the menu animation at its normal pace when game time is
		// slowed.
		animation["HideMenuEnable"].speed=1.0f/Time.timeScale;
		animation["HideMenuDisable"].speed=1.0f/Time.timeScale;
		if(animation.isPlaying){
			return;
		}
		toggle=!toggle;
		if(toggle){
			animation.Play("HideMenuEnable");
			
			CancelInvoke("CheckForTappingCount");
			Invoke("CheckForTappingCount",4);
			// Resetting to 1 means any tap counted in Update pushes the count past 1 and delays
			// the auto-close.
			tapCount=1;
			transform.tag="Untagged";
		}else{
			CancelInvoke("CheckForTappingCount");
			animation.Play("HideMenuDisable");
			transform.tag="button";
		}
		
	}
	void OnEndLevel(){
		if(toggle){
			Enable();
		}
	}
	
	
	int tapCount;
	Transform[] c=new Transform[3];
	void CheckForTappingCount(){
		if(tapCount==1){
			// Set true so Enable flips it to false and plays the close animation.
			toggle=true;
			Enable();
		}else{
			Invoke("CheckForTappingCount",6);
			tapCount=1;
		}
	}
}
