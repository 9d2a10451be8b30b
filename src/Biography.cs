using UnityEngine;

/// <summary>
/// Toggles the biography panel on each OnTrig, using the object's own name as the open or closed
/// state.
/// </summary>
public class Biography : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}
	
	void OnTrig()
	{
		if( transform.name == "cancelBiography" )
		{
			transform.name = "biography";
			transform.animation.Play("BiographyOff");
		}
		else
		{
			transform.name = "cancelBiography";
			transform.animation.Play("BiographyOn");
		}
	}
}
