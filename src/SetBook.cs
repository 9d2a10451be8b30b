/*
 * Passes a tap on to the DanestaniAnimation/Danestani object under the main camera by broadcasting
 * three messages in turn.
 */
using UnityEngine;
public class SetBook : MonoBehaviour
{
    void Start ()
    {
    }

    void Danestani ()
    {
        GameObject mainCam = GameObject.FindGameObjectWithTag( "MainCamera" );
        mainCam.transform.FindChild( "DanestaniAnimation/Danestani" ).BroadcastMessage( "ShowBooks" );
        // The object's name is parsed as the tooltip number, so it must be an integer such as "4"
        // or int.Parse throws.
        mainCam.transform.FindChild( "DanestaniAnimation/Danestani" ).BroadcastMessage( "ShowToolTips" , int.Parse( transform.name ) );
        mainCam.transform.FindChild( "DanestaniAnimation/Danestani" ).BroadcastMessage( "CheckTotalBook" );
    }
}
