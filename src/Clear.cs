using UnityEngine;

/// <summary>
/// On an Enable message, sets the Level and Book flags 1 to 99 to "false", sends the thumb to its
/// first position and sets LastLevelRead to "0".
/// </summary>
public class Clear : MonoBehaviour {

	public Transform thumb;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void Enable()
	{
		for( int i=1; i<100; i++)
		{
			PlayerPrefs.SetString("Level"+i.ToString(),"false");
			PlayerPrefs.SetString("Book"+i.ToString(),"false");
		}
		
		thumb.SendMessage("SetFirstPos");
		
		PlayerPrefs.SetString("LastLevelRead", "0");
	}
}
