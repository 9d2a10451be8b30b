/*
 * Turns offsets into absolute movement bounds by adding minX, maxX, minY and maxY to the local
 * position. This runs on wake and again on ChangeValue. For example, local x 2 with minX -1 gives
 * minX1 1.
 */
using UnityEngine;

public class LetToMove : MonoBehaviour {
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;
	public float minX1;
	public float maxX1;
	public float minY1;
	public float maxY1;

	void Awake () {
		minX1=transform.localPosition.x+minX;
		minY1=transform.localPosition.y+minY;
		maxX1=transform.localPosition.x+maxX;
		maxY1=transform.localPosition.y+maxY;
	}
	
	void ChangeValue () {
		minX1=transform.localPosition.x+minX;
		minY1=transform.localPosition.y+minY;
		maxX1=transform.localPosition.x+maxX;
		maxY1=transform.localPosition.y+maxY;
	}
}
