/*
 * Declares a raycast result, a transform and a transform array; Start does nothing.
 */
using UnityEngine;
public class SoundManageMenu : MonoBehaviour
{
    RaycastHit2D hit;
    Transform Levels;
    public Transform[] tx = new Transform [10];

    void Start ()
    {
    }
}
