using UnityEngine;

/// <summary>
/// GetFirstPos records a press position, optionally snapping target to the hit point on unlocked
/// axes. ClampPos then sets target to that position minus the scaled drag offset, clamped per axis;
/// an axis whose min equals max stays where it is. With returnPos set, ReturnPos and OnResume glide
/// target back to the press position two seconds later, and a new press cancels that.
/// </summary>
public class ClampPosition : MonoBehaviour 
{
	
	public Transform target;
	public float xMin;
	public float xMax;
	public float yMin;
	public float yMax;
	
	float xMin3;
	float xMax3;
	float yMin3;
	float yMax3;
	
	Vector3 hpos;
	
	Vector3 onMouseDownPos;
	Vector3 onStartPos;
	Vector3 onStartTargetPos;
	
	public float speed = 1;
	public bool returnPos;
	public bool currentPos;
	public bool hitPosition;
	
	void Start ()
	{
		// The inspector limits are saved before currentPos shifts them, so ResetValue can undo the
		// shift.
		xMin3 = xMin;
		xMax3 = xMax;
		yMax3 = yMax;
		yMin3 = yMin;
		
		if( !target )
		{
			target = transform;
		}
		
		onStartTargetPos = target.localPosition;
		
		// Needs at least one child; its start position is the reference used by UpdateLimit.
		onStartPos = transform.GetChild(0).localPosition;
		
		if( currentPos )
		{
			xMin += target.localPosition.x;
			xMax += target.localPosition.x;
			yMin += target.localPosition.y;
			yMax += target.localPosition.y;
		}
		
		yMin2 = yMin;
		yMax2 = yMax;
	}
	
	
	void Update()
	{
		if( Input.GetMouseButtonDown(0) )
		{
			CancelInvoke("ReturnPos1");
		}
	}
	
	void GetFirstPos( Vector3 hitPos)
	{
		if( hitPosition )
		{
			Vector3 pos = target.position;
			if( xMin != xMax)
				pos.x = hitPos.x;
			
			if( yMin != yMax)
				pos.y = hitPos.y;
			
			target.position = pos;
		}
			
		onMouseDownPos = target.localPosition;
	}
	
	void SetFirstPos()
	{
		target.localPosition = new Vector3(xMin, onStartTargetPos.y, onStartTargetPos.z);
	}
	
	void ClampPos( Vector3 hpos )
	{
		
		// For example, onMouseDownPos.x 2, offset 3 and speed 0.5 give 2 - 1.5 = 0.5, which is
		// then clamped into [xMin, xMax].
		hpos *= speed;
		
		hpos = onMouseDownPos - hpos;
		
		if( xMin != xMax )
		{
			if ( hpos.x > xMax )
			{
				hpos.x = xMax;
			}
			else if ( hpos.x < xMin )
			{
				hpos.x = xMin;
			}
		}
		else
			hpos.x = target.localPosition.x;
		
		if( yMin != yMax )
		{
			if ( hpos.y > yMax )
			{
				hpos.y = yMax;
			}
			else if ( hpos.y < yMin )
			{
				hpos.y = yMin;
			}
		}
		else
			hpos.y = target.localPosition.y;
		
		target.localPosition = hpos;
	}
	
	float yMin2;
	float yMax2;
	
	void UpdateLimit()
	{
		if( returnPos )
		{
			// For example, yMin2 0, yMax2 5 and child 0 moved up 2 from its start give yMin -2 and
			// yMax 3.
			yMin = yMin2 - transform.GetChild(0).localPosition.y + onStartPos.y;
			yMax = yMax2 + yMin;
		}
	}
	
	void ReturnPos()
	{
		if( returnPos )
		{
			Invoke("ReturnPos1" ,2);
		}
	}
	
	void ReturnPos1()
	{
		if( !Input.GetMouseButton(0) )
		{
			// Closes 20% of the gap every 0.02 s and snaps once both axes are within 0.1.
			target.localPosition = Vector3.Lerp( target.localPosition, onMouseDownPos, 0.2f);
			
			if( Mathf.Abs(onMouseDownPos.x - target.localPosition.x) < 0.1f )
			{
				if( Mathf.Abs(onMouseDownPos.y - target.localPosition.y) < 0.1f )
				{
					 target.localPosition = onMouseDownPos ;
				}
				else
				{
					Invoke("ReturnPos1" ,0.02f);
				}
			}
			else
			{
				Invoke("ReturnPos1" ,0.02f);
			}
		}
	}
	
	void ResetValue()
	{
		xMin = xMin3;
		xMax = xMax3;
		yMin = yMin3;
		yMax = yMax3;
	}
	
	void OnResume()
	{
		ReturnPos();
	}
}
