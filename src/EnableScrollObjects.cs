/*
 * Moves the object far away on wake and restores its position 0.1 seconds later.
 */
using UnityEngine;

public class EnableScrollObjects : MonoBehaviour {
	Vector3 cp;
	
	void Awake () {
		cp=transform.localPosition;
		transform.localPosition=new Vector3(1000,1000,1000);
		
		Invoke("Enable",0.1f);
	}
	void Enable(){
		transform.localPosition=cp;
	}
}
