using UnityEngine;

/// <summary>
/// Activates only the child named after the chosen language and deactivates every other child. The
/// language comes from the stored preference on enable, or from P, E or A key presses.
/// </summary>
public class Languages_GetChild : MonoBehaviour 
{
	Transform persian;
	Transform english;
	Transform arabic;
	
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
		persian = transform.FindChild("persian");
		english = transform.FindChild("english");
		arabic = transform.FindChild("arabic");
		
		string language = PlayerPrefs.GetString("Language", "persian");
		SelectLanguage(language);
	}
	
	void SelectLanguage(string language)
	{
		for( int i=0; i<transform.childCount; i++)
		{
			// Every child is turned off first, so an unknown language leaves none of them active.
			transform.GetChild(i).gameObject.SetActive(false);
		}
		
		if( language == "persian" )
			transform.FindChild("persian").gameObject.SetActive(true);
		
		if( language == "english" )
			transform.FindChild("english").gameObject.SetActive(true);
		
		if( language == "arabic" )
			transform.FindChild("arabic").gameObject.SetActive(true);
	}
}
