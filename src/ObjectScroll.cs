/*
 * Each frame, maps the thumb's position within its parent's ClampPosition range onto this object's
 * own range, so dragging the thumb scrolls the content. Start swaps the bounds of one axis and
 * builds the scale factor unit. If firstThumbPos is set, Start also moves the thumb to the step
 * for the last read level.
 */
using UnityEngine;

public class ObjectScroll : MonoBehaviour {
	
	public bool firstThumbPos=true;
public int shotToView;
	public float xMin,xMax,yMin,yMax;
	public Vector2 setThumb;
	public Transform thumb;
	public bool inverse;
	
	
	
	int levelCount;
	Vector2 unit;
	
	Vector3 thumbPos;
	
	ClampPosition p;
	Vector3 hpos;
			
	void Start () {
		if(inverse){
			float t=xMin;
			xMin=xMax;
			xMax=t;
		}else{
			float t=yMin;
			yMin=yMax;
			yMax=t;
		}
	
		thumbPos=thumb.localPosition;
		
		p=thumb.parent.GetComponent<ClampPosition>();
		
		// The tiny addend avoids dividing by zero when a clamp axis has no range.
		Vector2 delta=new Vector3(p.xMax-p.xMin+0.00001f,p.yMax-p.yMin+0.00001f);
	
		// Example: content range 0 to 10 over a clamp range of 0 to 2 gives unit.x of about 5.
		unit=new Vector2((xMax-xMin)/delta.x, (yMax-yMin)/delta.y);
		
		if(thumbPos.x==p.xMax && thumbPos.y== p.yMax){
			delta=new Vector3(p.xMin-p.xMax+0.00001f,p.yMin-p.yMax+0.00001f);
			unit=new Vector2((xMin-xMax)/delta.x, (yMin-yMax)/delta.y);
		}
		
		// Scroll steps: 12 children with shotToView 3 give 9 steps.
		levelCount=transform.childCount-shotToView;
		
		
		if(firstThumbPos){
			int i=int.Parse( PlayerPrefs.GetString("LastLevelRead","1"));
			// Clamps the level to the last step, so later levels park the thumb at the end.
			if(i>levelCount+1)
			i=levelCount+1;
			
			i--;
			
			if(!inverse){
				i=levelCount-i;
			}
			
			if(thumbPos.x == p.xMax && thumbPos.y== p.yMax){
				
				i=Mathf.Abs(i-levelCount);
			}
			
			
			Vector2 deltaj=delta/levelCount;
			thumb.localPosition=new Vector3(deltaj.x*i +thumbPos.x+setThumb.x,deltaj.y*i+thumbPos.y+setThumb.y,thumb.localPosition.z);
			
		}
	}
	
	
	void Update () {

		// The thumb's offset from the clamp minimum is scaled by unit, then shifted by the content
		// minimum.
		hpos=new Vector3((thumb.localPosition.x-p.xMin)*unit.x ,(thumb.localPosition.y-p.yMin)*unit.y,0);
		
		hpos=new Vector3(hpos.x+xMin,hpos.y+yMin,0);
		transform.localPosition=hpos;
	}
}
