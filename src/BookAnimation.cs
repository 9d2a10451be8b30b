/*
 * On a StartAnimation message the hider slides by hiderPos2; then the book moves to centerPos and
 * grows to three times its scale. It then flies to one of three shelf slots while shrinking back,
 * sends Danestani upwards and hides its renderer, and the hider returns returnHiderDelay later.
 * Each step re-invokes itself about once per frame until MoveTowards reaches its target exactly.
 * Speeds use deltaTime / timeScale and delays are multiplied by timeScale, so the sequence keeps
 * real-time pace at any time scale.
 */
using UnityEngine;

public class BookAnimation : MonoBehaviour 
{
	public Transform hider;
	public Vector3 hiderPos2 = new Vector3(-3,0,0);
	public float bookSpeed1 = 10;
	public float bookSpeed2 = 3.5f;
	public float hiderSpeed = 2;
	public float returnHiderDelay = 1.5f;
	
	Vector3 centerPos;
	Vector3 hiderPos1;
	int targetIndex;
	Vector3 scale1;
	Vector3[] taghchePos = new Vector3[3];
	
	void Start()
	{
		taghchePos[0] = new Vector3(-2.2f, -5.5f, -6f);
		taghchePos[1] = new Vector3(0, -5.5f, -6f);
		taghchePos[2] = new Vector3(2.2f, -5.5f, -6f);
	}
	
	void StartAnimation()
	{
		hiderPos1 = hider.position;
		// hiderPos2 starts as an offset and becomes an absolute target here; each further
		// StartAnimation call adds the offset again.
		hiderPos2 += hiderPos1;
		
		Invoke("StartAnimation1", 0.3f*Time.timeScale);
	}
	
	void StartAnimation1()
	{
		hider.position = Vector3.MoveTowards( hider.position, hiderPos2, hiderSpeed *Time.deltaTime / Time.timeScale );
		if( hider.position != hiderPos2 )
		{
			Invoke("StartAnimation1", Time.deltaTime*Time.timeScale);
		}
		else
		{
			Animation1();
			Invoke("ReturnHider", returnHiderDelay*Time.timeScale);
		}
	}
	
	void Animation1()
	{
		transform.position = Vector3.MoveTowards( transform.position, centerPos, bookSpeed1 *Time.deltaTime / Time.timeScale );
		if( transform.position != centerPos )
		{
			Invoke("Animation1", Time.deltaTime*Time.timeScale);
		}
		else
		{
			// The slot comes from the first of the digits 1 to 3 found in the name, e.g. "Book2"
			// gives targetIndex 1, slot (0, -5.5, -6); a name with none of them never starts the
			// scaling.
			for( int i=1; i<=taghchePos.Length ; i++ )
			{
				if( transform.name.Contains(i.ToString()) )
				{
					targetIndex = i-1;
					scale1 = transform.localScale;
					Invoke("ScaleAnimation1",  Time.timeScale*0.5f);
					break;
				}
			}
		}	
	}
	
	void Animation2()
	{
		transform.position = Vector3.MoveTowards( transform.position, taghchePos[targetIndex], bookSpeed2 *Time.deltaTime / Time.timeScale );
		if( transform.position != taghchePos[targetIndex] )
		{
			Invoke("Animation2", Time.deltaTime*Time.timeScale);
		}
		else
		{
			SendMessageUpwards("Danestani");
			renderer.enabled = false;
		}	
	}
	
	void ScaleAnimation1()
	{
		Vector3 pos = transform.position;
		pos.z = -6;
		transform.position = pos;
		
		// Grows toward three times the original scale at 2 units per real second.
		transform.localScale = Vector3.MoveTowards( transform.localScale, scale1*3, Time.deltaTime / Time.timeScale *2 );
		if( transform.localScale != scale1*3 )
		{
			Invoke("ScaleAnimation1", Time.deltaTime*Time.timeScale);
		}
		else
		{
			// Both are scheduled together, so the flight to the shelf and the shrink run at the
			// same time one real second later.
			Invoke("Animation2", Time.timeScale);
			Invoke("ScaleAnimation2", Time.timeScale);
		}
	}
	
	void ScaleAnimation2()
	{
		
		transform.localScale = Vector3.MoveTowards( transform.localScale, scale1, Time.deltaTime / Time.timeScale *4);
		if( transform.localScale != scale1 )
		{
			Invoke("ScaleAnimation2", Time.deltaTime*Time.timeScale);
		}
	}
	
	void ReturnHider()
	{
		hider.position = Vector3.MoveTowards( hider.position, hiderPos1, hiderSpeed *Time.deltaTime / Time.timeScale );
		if( hider.position != hiderPos1 )
		{
			Invoke("ReturnHider", Time.deltaTime*Time.timeScale);
		}
	}
}
