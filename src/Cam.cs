using UnityEngine;

/// <summary>
/// While the left mouse button is held, each frame's pointer movement turns the pitch and yaw,
/// clamped to plus or minus limit degrees, with roll kept at 0. OnGUI draws Rec and Play buttons
/// that record from the default microphone into x and play it through this AudioSource.
/// </summary>
public class Cam : MonoBehaviour 
{
	private Vector3 heuler;
	private Vector3 hposition;
	private int even;
	
	public float speed;
	private Vector3 lastPos;
	Vector3 delta;
	public Transform target;
	public Vector2 limit;
	public AudioClip x; 

	void Start () 
	{
		hposition = transform.position;
	}
	
	void Update () 
	{

		if(Input.GetMouseButtonDown(0))
		{

			// Taking the press position first keeps the first drag frame from measuring against a
			// stale lastPos.
			lastPos = Input.mousePosition;

		}
		else if(Input.GetMouseButton(0))
		{
			
			delta= Input.mousePosition - lastPos;
			lastPos = Input.mousePosition;
			
			heuler = transform.eulerAngles;
			heuler.x += delta.y * Time.deltaTime * speed;
			
			heuler.y += delta.x * Time.deltaTime * speed;
			
			// eulerAngles come back in 0 to 360, so under 180 is positive and above 180 negative;
			// with limit.x 30, 45 becomes 30 and 300 becomes 330.
			if( heuler.x > limit.x && heuler.x < 180 )
			{
				heuler.x = limit.x;
			}
			else if( heuler.x -360 < -limit.x && heuler.x > 180 )
			{
				heuler.x = -limit.x +360;
			}
			
			if( heuler.y > limit.y && heuler.y < 180 )
			{
				heuler.y = limit.y;
			}
			else if( heuler.y -360 < -limit.y && heuler.y > 180 )
			{
				heuler.y = -limit.y +360;
			}
			
			heuler.z = 0;
			transform.eulerAngles = heuler;

		}
	}
	
	void OnGUI()
	{
		if( GUI.Button( new Rect(Screen.width/2-150, Screen.height-50,100,30), "Rec" ) )
		{
			// Records up to 100 seconds at 14400 Hz without looping; null picks the default
			// device.
			x = Microphone.Start(null, false, 100,14400);
		}
		
		if( GUI.Button( new Rect(Screen.width/2-40, Screen.height-50,100,30), "Play" ) )
		{
			if( Microphone.IsRecording(null) )
			{
				Microphone.End(null);
			}
			
			audio.clip = x;
			audio.Play();
		}
	}
}
