using UnityEngine;

/// <summary>
/// Sets this SpriteRenderer to the stored language's sprite (default persian) on enable, and on P,
/// E or A key presses.
/// </summary>
public class Languages : MonoBehaviour 
{
	public Sprite persian;
	public Sprite english;
	public Sprite arabic;
	
	void Update()
	{
		if( Input.GetKeyDown("p")) 
		{
			SelectLanguage("persian");
		}
		
		if( Input.GetKeyDown("e")) 
		{
			SelectLanguage("english");
		}
		
		if( Input.GetKeyDown("a")) 
		{
			SelectLanguage("arabic");
		}
	}
	
	void OnEnable()
	{
		string language = PlayerPrefs.GetString("Language", "persian");
		SelectLanguage(language);
	}
	
	void SelectLanguage(string language)
	{
		// An unknown name leaves the current sprite unchanged, and key presses do not write the
		// Language preference.
		if( language == "persian"  )
		{
			transform.GetComponent<SpriteRenderer>().sprite = persian;
		}
		else if( language == "english" )
		{
			transform.GetComponent<SpriteRenderer>().sprite = english;		
		}
		else if( language == "arabic" )
		{
			transform.GetComponent<SpriteRenderer>().sprite = arabic;
		}
	}
}
