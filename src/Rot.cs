using UnityEngine;

/// <summary>
/// Spins this object about its local z axis at speed degrees per second.
/// </summary>
public class Rot : MonoBehaviour {
	public float speed = 1;
	void Start () {
	}
	
	void Update () 
	{
		transform.Rotate(0,0,speed*Time.deltaTime);	
	}
}
