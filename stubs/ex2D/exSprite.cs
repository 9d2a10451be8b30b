// Stand-in of the ex2D plugin's sprite: only the tint that Story sets.
using UnityEngine;

public class exSprite : MonoBehaviour {

	public Color color = Color.white;
}
