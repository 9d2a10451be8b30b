/*
 * Shows each child level as locked or unlocked from its saved LevelN flag and stores the child
 * count as LevelCount, which Dots reads. The level saved as LastLevelRead gets the goToLevel tag
 * and the halo. Every other child is tagged level. The flags are rechecked 0.1 seconds after each
 * mouse release.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour {
	
	public Transform halo;
	
	public int levelCount=0;
	
	string str;
	
	void OnEnable(){
		GetLevels();
		str=PlayerPrefs.GetString("LastLevelRead","1");
		// The stored value must parse as an integer from 1 to the child count, since SelectLevel
		// uses GetChild(x-1).
		SelectLevel(int.Parse(str));
		
	}
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			Invoke("GetLevels",0.1f);
		}
	}
	
	void GetLevels(){
		PlayerPrefs.SetInt("LevelCount",transform.childCount);
		
		string temp=string.Empty;
		for(int i=0; i<transform.childCount ; i++){
			// A missing key defaults to "false", so unsaved levels show locked; any other value
			// counts as unlocked.
			temp=PlayerPrefs.GetString("Level"+(i+1),"false");
			if(temp=="false"){
				transform.GetChild(i).FindChild("NumberOff").gameObject.SetActive(true);
					transform.GetChild(i).FindChild("NumberOn").gameObject.SetActive(false);
 
					transform.GetChild(i).FindChild("off").gameObject.SetActiveRecursively(true);
					transform.GetChild(i).FindChild("on").gameObject.SetActiveRecursively(false);
			}else{
				transform.GetChild(i).FindChild("NumberOff").gameObject.SetActive(false);
					transform.GetChild(i).FindChild("NumberOn").gameObject.SetActive(true);
  
					transform.GetChild(i).FindChild("off").gameObject.SetActiveRecursively(false);
					transform.GetChild(i).FindChild("on").gameObject.SetActiveRecursively(true);
			}
		}
		
	
		str=PlayerPrefs.GetString("LastLevelRead","1");
		// A stored "0" is reset to level 1 so SelectLevel never asks for child index -1.
		if(str=="0"){
			PlayerPrefs.SetString("LastLevelRead","1");
			SelectLevel(1);
		}
	}
	
	void SelectLevel(int x){
		
		
		PlayerPrefs.SetString("OnSelectLevel",x.ToString());
		
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).tag="level";
		}
		
			// x is one-based: level 3 tags child index 2.
			transform.GetChild(x-1).tag="goToLevel";
		
		halo.parent=transform.GetChild(x-1);
		// A slight negative z places the halo in front of its level.
		halo.localPosition=new Vector3(0,0,-0.11f);
	}
	
}
