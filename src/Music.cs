/*
 * Keeps one persistent player that crossfades between menu and scene music. Every second,
 * CheckLevel compares the current mode with whether the scene name parses as an integer. On a
 * mismatch, vol drops by 0.03 every 0.06 seconds until it reaches zero. The clip then swaps, the
 * mode flips and the volume ramps back up.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	float x;
	float vol;
	float  maxSound;

	public AudioClip SceneMusic;
	public AudioClip MenuMusic;
	
	public float maxSoundMenuMusic;
	public float maxSoundSceneMusic;
	
	bool sceneMode;
	bool onChangeMusic;
	float  pauseVolume=1;
	

	void Start () {
		audio.volume=0;
		vol=0;
		Invoke("VolumeUp",2);
		
		InvokeRepeating("Volume",0,1.0f);
		
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	// Example: a setting of 0.5, a maximum of 0.8, vol 1 and pause 0.2 give a volume of 0.08.
	audio.volume=PlayerPrefs.GetFloat("MusicVolume",0.5f)*maxSound*vol*pauseVolume;
	
	}
	
	void Volume(){
		
	// Skips the check while a fade-down is running, so the mode can't flip mid-fade.
	if(onChangeMusic)
			return;	
	
		CheckLevel();
		
		if(sceneMode){
		maxSound=maxSoundSceneMusic;
		
		}else{
		maxSound=maxSoundMenuMusic;
		}
	}
	
	void CheckLevel(){

	int i=0;
	string str=Application.loadedLevelName;
	
	bool isNumberLevel = int.TryParse(str,out i);
	
		if(isNumberLevel != sceneMode)
			VolumeDown();


		if(str=="SoundManage" ){
		if(vol>0.99f){
			sceneMode=!sceneMode;

			VolumeDown();
			}
		} else {
				if( !isNumberLevel){

				if(vol<0.01f)
					VolumeUp();
				}
		}
	}
	
	void VolumeDown(){
		CancelInvoke("VolumeUp");
		
	
		
			onChangeMusic=true;
			vol-=0.03f;
		if(vol<=0){
			vol=0;
			onChangeMusic=false;
			
			// The mode flips only after silence, so the new clip always matches the new mode.
			sceneMode=! sceneMode;
			
			audio.Stop();
			if(sceneMode){
				audio.clip=SceneMusic;
			}else {
				audio.clip=MenuMusic;
			}
			if(!audio.isPlaying){
		audio.Play();
		}
		VolumeUp();
		}else{
		Invoke("VolumeDown",0.06f);
		}
		
	}
	void VolumeUp(){
		// Volume is never raised on the SoundManage scene.
		if(Application.loadedLevelName=="SoundManage")
		return;
		
		CancelInvoke("VolumeDown");
		vol+=0.03f;
		if(vol>=1){
			vol=1;
			
		}else{
		Invoke("VolumeUp",0.06f);
		}
		
	}
	void OnPause(){
		pauseVolume=0.2f;
	}
	
	void OnEndLevel(){
		pauseVolume=1;
	}
	
	void OnResume(){
		pauseVolume=1;
	}
}
