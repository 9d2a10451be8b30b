using UnityEngine;

/// <summary>
/// Each OnTrig steps to the next soundMode sprite, wrapping to 0 after the last, saves the index as
/// DefaultSound and sends it upwards as ChangeSound.
/// </summary>
public class ChangeSound : MonoBehaviour {

	public Sprite[] soundMode;
	int x;
	
	void Start () 
	{
		x = PlayerPrefs.GetInt("DefaultSound", 0);
		GetComponent<SpriteRenderer>().sprite = soundMode[x];
	}
	
	void OnTrig()
	{

		x++;
		if( x > soundMode.Length-1 )
			x = 0 ;
		
		GetComponent<SpriteRenderer>().sprite = soundMode[x];
		SendMessageUpwards("ChangeSound", x);
		
		PlayerPrefs.SetInt("DefaultSound", x);
	}
}
