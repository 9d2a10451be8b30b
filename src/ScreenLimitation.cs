/*
 * Pins the object to a screen edge at start. It uses the viewport's top-right world corner and
 * moves inward by half the object's scale plus Delta.
 */
using UnityEngine;

public class ScreenLimitation : MonoBehaviour {
	public bool up=true;
	public bool down;
	public bool right;
	public bool left;
	public static Vector3 screen;
	
	public float posZ;
	
	public Vector2 Delta;
	
	Vector2 delta;
	
	Transform my;
	
	
	void Awake () {
		screen=Camera.mainCamera.ViewportToWorldPoint(new Vector3(1,1,0));
		 my=transform;
	}
	void Start () {
		delta=new Vector2(my.transform.localScale.x/2,my.transform.localScale.y/2);
		delta+=Delta;
		Vector3 pos=Vector3.zero;
		if(up){
			// up wins over down and right over left. Example: screen.y 5 and scale y 2 give y 4.
			pos.y=screen.y-delta.y;
		}else if(down){
			pos.y=-screen.y+delta.y;
		}
		if(right){
			pos.x=screen.x-delta.x;
		}else if(left){
			pos.x=-screen.x+delta.x;
		}
		pos.z=posZ;
		my.position=pos;
	}
	

	void Update () {
		
		
	}
}
