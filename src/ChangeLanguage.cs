using UnityEngine;

/// <summary>
/// On enable, shows the first grandchild under the persian, english or arabic child that matches
/// the stored Language preference, and hides the rest.
/// </summary>
public class ChangeLanguage : MonoBehaviour 
{
	Transform persian;
	Transform english;
	Transform arabic;
	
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
			// Hides the first grandchild under every child that has one; the chosen language's
			// grandchild is re-enabled below.
			if( transform.GetChild(i).childCount > 0 )
				transform.GetChild(i).GetChild(0).renderer.enabled = false;
		}
		
		if( language == "english" )
		{
			english.GetChild(0).renderer.enabled = true;
		}
		else if( language == "arabic" )
		{
			arabic.GetChild(0).renderer.enabled = true;
		}
		else
		{
			persian.GetChild(0).renderer.enabled = true;
			PlayerPrefs.SetString("Language", "persian");
		}
	}
}
