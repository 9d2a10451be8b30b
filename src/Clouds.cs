using UnityEngine;

/// <summary>
/// Survives scene loads, and on OnEndLevel moves under /AnimationDown when NextLevel parses as an
/// integer.
/// </summary>
public class Clouds : MonoBehaviour
{
	int x;

	void Start () 
	{
		DontDestroyOnLoad(transform); 
	}

	void OnEndLevel()
	{
		string levelName = PlayerPrefs.GetString("NextLevel");
		bool b = int.TryParse(levelName, out x);
		
		if( b )
		{
			Transform t = transform.Find("/AnimationDown");
			transform.parent = t;
		}
	}
}
