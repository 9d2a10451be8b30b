/*
 * Draws, with the assigned skin, a 300 by 100 scroll view at x, y over an 800 by 70 content area
 * holding four 100-pixel buttons. scrollPosition carries the scroll offset from one frame to the
 * next.
 */
using UnityEngine;
public class Test : MonoBehaviour
{
    public GUISkin style;
    public float x;
    public float y;
    public Vector2 scrollPosition = Vector2.zero;

    void OnGUI ()
    {
        GUI.skin = style;
        scrollPosition = GUI.BeginScrollView( new Rect( x, y, 300, 100 ), scrollPosition, new Rect( 0, 0, 800, 70 ) );
        GUI.Button( new Rect( 0, 0, 100, 100 ), "Top-left" );
        GUI.Button( new Rect( 120 , 0, 100, 100 ), "Top-right" );
        GUI.Button( new Rect( 240 , 0, 100, 100 ), "Top-left" );
        GUI.Button( new Rect( 360 , 0, 100, 100 ), "Top-right" );
 
        // End the scroll view that we began above.
        GUI.EndScrollView();
    }
}
