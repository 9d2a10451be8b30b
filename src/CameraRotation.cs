using UnityEngine;

/// <summary>
/// Each frame, adds keyboard axes plus device tilt into yaw, clamped to plus or minus limit.y, and
/// sets only that yaw on the transform.
/// </summary>
public class CameraRotation : MonoBehaviour 
{
	private Vector3 heuler;
	private Vector3 hposition;
	private int even;
	
	public float speed;
	float horizontal;
	float vertical;
	private Vector3 lastPos;
	private Vector3 delta;
	public Vector2 limit;
	public Vector3 Point;

	void Update () 
	{
		// Not scaled by deltaTime: axis 1 and speed 0.5 at 60 fps turn 30 degrees per second.
		vertical += ( Input.GetAxis("Horizontal") + Input.acceleration.x )* speed;
		horizontal += ( Input.GetAxis("Vertical") + Input.acceleration.y )* speed;

		if( vertical> limit.y )
		{
			vertical = limit.y;    
		}
		if( vertical< -limit.y )
		{
			vertical = -limit.y;
		}

		if( horizontal > 0 )
		{
			horizontal = 0;
		}
		if( horizontal < -limit.x )
		{
			horizontal = -limit.x;
		}
		
		transform.eulerAngles = new Vector3(0,vertical,0);
	}
}
