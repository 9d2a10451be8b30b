/*
 * Shows a star rating: children named 1 to N light up through the chosen count, and the chosen
 * star animates. The value is saved as Rate.
 */
using UnityEngine;

public class Rate : MonoBehaviour {

	public Sprite[] textSprites;
	public Transform text;

	Sprite sp;
	void OnEnable(){
		int x=PlayerPrefs.GetInt("Rate",0);
		Print(x.ToString());
		TextPrint(x);
	}

	void Print(string s){
		int n =int.Parse(s);
		PlayerPrefs.SetInt("Rate",n);
		for(int i=1;i<transform.childCount+1;i++){
			
			if(i<=n){
				transform.FindChild(i.ToString()).renderer.enabled=true;
				
			}else{
				transform.FindChild(i.ToString()).renderer.enabled=false;
			}
			if(n==i){
				transform.FindChild(i.ToString()).animation.Play();
			}
			}
	}
	
	/// <summary>
	/// After a pick, 10 selects the second text sprite.
	/// </summary>
	void OnTrig(string s){
		Print(s);
		TextPrint(10);
	}
	
	void TextPrint(int x){
		
		// 0 shows the first sprite, 10 the second, and any other value the third.
		if(x==0){
			sp=textSprites[0];
		}else if(x==10){
			sp=textSprites[1];
		}else {
			sp=textSprites[2];
		}
		text.GetComponent<SpriteRenderer>().sprite=sp;
		
	}
}
