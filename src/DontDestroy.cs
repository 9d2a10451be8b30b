using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (gameObject);

	}

	// On end the level
	void OnEndLevel() {
		renderer.enabled = false;
	}

	// On start the level
	void OnStartLevel() {
		renderer.enabled = true;
	}

}
