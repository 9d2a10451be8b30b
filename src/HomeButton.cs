/*
 * Hides the renderer when the saved PrevLevel value is "Home".
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {
	void Start () {
		string prevLevel=PlayerPrefs.GetString("PrevLevel");
		if(prevLevel=="Home"){
			renderer.enabled=false;
		}
	}
}
