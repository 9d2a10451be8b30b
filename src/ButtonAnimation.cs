using UnityEngine;

/// <summary>
/// Plays the animation at start, and on OnEndLevel moves under /AnimationUp or /AnimationDown
/// depending on up, in both cases only when exactly one of NextLevel and PrevLevel parses as an
/// integer.
/// </summary>
public class ButtonAnimation : MonoBehaviour 
{
	string levelName;
	int x;
	public bool up;
	
	void Start()
	{
		string n = PlayerPrefs.GetString("NextLevel");
		string m = PlayerPrefs.GetString("PrevLevel");
		
		bool b = int.TryParse(n, out x);
		bool c = int.TryParse(m, out x);
		
		// x is scratch output; b != c holds when one stored value is numeric and the other is not,
		// e.g. "3" and "Menu".
		if( b != c  )
		{
			animation.Play();
		}
	}
	
	void OnEndLevel()
	{
		string n = PlayerPrefs.GetString("NextLevel");
		string m = PlayerPrefs.GetString("PrevLevel");
		
		bool b = int.TryParse(n, out x);
		bool c = int.TryParse(m, out x);
		
		if( b != c  )
		{
			Transform t;
			if( up )
				t = transform.Find("/AnimationUp");
			else
				t = transform.Find("/AnimationDown");
			
			transform.parent= t;
		}
	}
}
