/*
 * Reparents the object under the MainCamera-tagged camera at start.
 */
using UnityEngine;

public class FixWithCamera : MonoBehaviour {
	GameObject cam;
	void Start () {
		cam=GameObject.FindWithTag("MainCamera");
		transform.parent=cam.transform;
	}
}
