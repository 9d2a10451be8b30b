using UnityEngine;

/// <summary>
/// On OnEndLevel, reparents this object under the root object named by UpDown so it moves with that
/// root.
/// </summary>
public class ButtonOnEndLevel : MonoBehaviour
{
	public string UpDown = "AnimationDown";
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnEndLevel()
	{
		Transform t = transform.Find("/"+UpDown);
		transform.parent= t;
	}
}
