using UnityEngine;

/// <summary>
/// Waits two seconds, then loads the scene InTheNameOfAllah.
/// </summary>
public class LoadInTheNameOfAllah : MonoBehaviour 
{
	void Start()
	{
		Invoke("LoadLevel",2);
	}

	void LoadLevel()
	{
		Application.LoadLevel("InTheNameOfAllah");
	}
}
