/*
 * Quits the application when Exit is called.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	void Start () {
	
	}
	
	void Exit(){
		Application.Quit();
	}
}
