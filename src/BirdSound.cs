using UnityEngine;

/// <summary>
/// Volume is the stored music volume (default 0.5) times maxSound, dropping to a fifth of that
/// while paused.
/// </summary>
public class BirdSound : MonoBehaviour {
	public float maxSound;
	void Start () 
	{
		audio.volume = PlayerPrefs.GetFloat("MusicVolume", 0.5f)*maxSound;
	}
		
	void OnPause()
	{
		audio.volume = PlayerPrefs.GetFloat("MusicVolume", 0.5f)*maxSound*0.2f;
	}
	
	void OnResume()
	{
		audio.volume = PlayerPrefs.GetFloat("MusicVolume", 0.5f)*maxSound;
	}
}
