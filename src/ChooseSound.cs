using UnityEngine;

public class ChooseSound : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
}
