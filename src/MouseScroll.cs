/*
 * Drags a pressed object. MouseDown stores the hit target and the pointer's starting world point.
 * While the button is held, the offset from that start is sent as ClampPos each frame. MouseUp
 * sends ReturnPos and clears the target.
 */
using UnityEngine;

public class MouseScroll : MonoBehaviour {
	Vector2 first;
	Vector2 second;
	
	RaycastHit2D hit;
	
	Vector3 deltaHitPos;
	
	Transform target;
	

	 void Update () {
		if(Input.GetMouseButton(0)){
	
		second =Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The delta is first minus second, so dragging right by 2 units gives -2 on x.
		deltaHitPos=first-second;
		
			
			if( target){
		target.SendMessage("ClampPos" ,   deltaHitPos);
		}	
		}
		
		
	}
	
	void MouseUp(){
		
		if( target){
			target.gameObject.layer=0;
		
			target.SendMessage("ReturnPos" );
		
		target=null;
		}
		
		
	}
	
	void MouseDown(RaycastHit2D hit){
		
				target=hit.transform;
				// Layer 2 is Unity's Ignore Raycast layer, so a dragged scroll stops catching
				// raycasts; MouseUp restores layer 0.
				if(target.tag=="scroll")
				target.gameObject.layer=2;
				
				if(target.tag=="storyText"){
				target.SendMessage("UpdateLimit");
				}
				target.SendMessage("GetFirstPos",(Vector3)hit.point);
				
				first=Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
}
