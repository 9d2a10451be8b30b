/*
 * Shows one numbered entry's content at a time and slides a highlight button onto the chosen
 * entry.
 */
using UnityEngine;

public class About : MonoBehaviour 
{
	public float speed = 0.3f;
	Transform button;
	Vector3 newButtonPos;

	void Start () 
	{
		button = transform.FindChild("button");
		// Invoke cannot pass arguments, so the wrapper SelectText1 is used to select entry "1"
		// after 0.1 s.
		Invoke("SelectText1", 0.1f);
	}
	
	void SelectText(string x)
	{
		// The loop stops at childCount-1, so with 4 children only entries "1" to "3" are looked up
		// by name.
		for( int i=1; i<transform.childCount; i++)
		{
			if( i == int.Parse(x) )
			{
				transform.FindChild(i.ToString()).GetChild(0).gameObject.SetActiveRecursively(true);
				transform.FindChild(i.ToString()).GetChild(0).GetChild(0).transform.localPosition = Vector3.zero;
			}
			else
			{
				transform.FindChild(i.ToString()).GetChild(0).gameObject.SetActiveRecursively(false);
			}
		}
		newButtonPos = transform.FindChild(x).position;
		newButtonPos.z -= 0.1f;
		
		MoveButton();
	}
	
	void SelectText1()
	{
		SelectText("1");
	}
	
	void MoveButton()
	{
		button.position = Vector3.MoveTowards(button.position, newButtonPos, speed);
		
		if( button.position != newButtonPos )
		{
			// MoveTowards lands exactly on the target once within speed, so the equality check
			// ends the 0.02 s polling loop.
			Invoke("MoveButton", 0.02f);
		}
	}
}
