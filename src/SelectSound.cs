/*
 * Keeps a check mark on the chosen sound option and saves the choice to PlayerPrefs. On start it
 * selects option 1 when noDefault is set, and otherwise the stored DefaultSound. Print shows only
 * the check mark whose index equals the choice. In popUp mode it also copies that option's sprite
 * onto printSprite and asks RecIcon to refresh its recording marks.
 */
using UnityEngine;
public class SelectSound : MonoBehaviour
{
    public Transform printSprite;
    public Transform RecIcon;
    int defaultSound;
    public bool popUp;
    public bool noDefault;
    Transform index;
    Transform checkMark;

    void Start ()
    {
        index = transform.FindChild( "Index" );
        checkMark = transform.FindChild( "CheckMark" );
        defaultSound = PlayerPrefs.GetInt( "DefaultSound" );
        if( noDefault )
        {
            PlayerPrefs.SetString( "SelectedSound", "1" );
            Print( 1 );
        }
        else 
        {
            PlayerPrefs.SetString( "SelectedSound", defaultSound.ToString() );
            Print( defaultSound );
        }
        // A popUp copy is centred on x and y but keeps its depth, and it is hidden only after
        // Print has stored the selection.
        if( popUp ){ transform.position = new Vector3( 0, 0, transform.position.z ); gameObject.SetActiveRecursively( false ); }
    }

    /// <summary>
    /// x is 0-based against the children of Index and CheckMark. If x is outside that range, every
    /// check mark is hidden and nothing is saved.
    /// </summary>
    void Print ( int x )
    {
        for( int a = 0; a < index.childCount; a++ )
        {
            if( a == x )
            {
                checkMark.GetChild( a ).renderer.enabled = true;
                checkMark.GetChild( a ).animation.Play();
                if( !noDefault ){ PlayerPrefs.SetInt( "DefaultSound", x ); }
                if( popUp )
                {
                    printSprite.GetComponent<SpriteRenderer>().sprite = index.GetChild( a ).GetComponent<SpriteRenderer>().sprite;
                    if( RecIcon ){ RecIcon.SendMessage( "SetRecIcon" ); }
                }
            }
            else
            {
                checkMark.GetChild( a ).renderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// Does the same marking, but saves to the separate SelectedSound1 and DefaultSound1 keys and
    /// skips the popUp handling.
    /// </summary>
    void Print1 ( int x )
    {
        for( int a = 0; a < index.childCount; a++ )
        {
            if( a == x )
            {
                checkMark.GetChild( a ).animation.Play();
                checkMark.GetChild( a ).renderer.enabled = true;
                PlayerPrefs.SetString( "SelectedSound1", x.ToString() );
                PlayerPrefs.SetInt( "DefaultSound1", x );
            }
            else
            {
                checkMark.GetChild( a ).renderer.enabled = false;
            }
        }
    }
}
