/*
 * Shows elapsed recording time as four digit sprites and scrolls the selected level's story while
 * recording. EnableRec starts a once-a-second tick; on first use it also finds the story by
 * SelectedLevel and remembers its start position. PauseRec stops the tick and the scroll, and
 * DisableRec zeroes the time and puts the story back.
 */
using UnityEngine;
public class Timer : MonoBehaviour
{
    int sec;
    int min;
    float speed;
    string levelIndex;

    public Sprite [] numbers;
    public bool en;
    public float storySpeed;
    Vector3 circlePosition;
    Vector3 storyPosition;

    Transform yekanSec;
    Transform dahganSec;
    Transform yekanMin;
    Transform dahganMin;
    Transform story;

    void Start ()
    {
        speed = storySpeed;
        yekanSec = transform.FindChild( "yekanSec" );
        yekanMin = transform.FindChild( "yekanMin" );
        dahganMin = transform.FindChild( "dahganMin" );
        dahganSec = transform.FindChild( "dahganSec" );
    }

    void Update ()
    {
        if( story ){ story.Translate( 0, speed * Time.deltaTime, 0 ); }
    }

    void EnableRec ()
    {
        InvokeRepeating( "TimerEnable", 1, 1 );
        if( !story )
        {
            levelIndex = PlayerPrefs.GetString( "SelectedLevel" );
            // Story children are named by level number, so SelectedLevel "2" finds .../Stories/2.
            story = transform.Find( "/AnimationUp/StoryBackGround/Boarder/Stories/" + levelIndex );
            storyPosition = story.localPosition;
        }
        // Resuming restores the scroll speed that PauseRec set to zero.
        speed = storySpeed;
        en = true;
    }

    void DisableRec ()
    {
        if( IsInvoking( "TimerEnable" ) ){ CancelInvoke( "TimerEnable" ); }
        en = false;
        sec = 0;
        min = 0;
        PrintTimer ();
        if( story ){ story.localPosition = storyPosition; story = null; }
    }

    void PauseRec ()
    {
        if( IsInvoking( "TimerEnable" ) ){ CancelInvoke( "TimerEnable" ); }
        en = false;
        speed = 0;
    }

    void TimerEnable ()
    {
        sec ++;
        // Minutes wrap from 59 back to 0, so the display covers up to 59:59.
        if( sec >= 60 )
        {
            sec = 0;
            min ++;
            if( min >= 60 )
            {
                min = 0;
            }
        }

        PrintTimer();
    }

    void PrintTimer ()
    {
        // numbers needs at least ten sprites, indexed by digit. Example: 125 seconds is stored as
        // min 2 and sec 5 and shows 02:05.
        yekanSec.GetComponent<SpriteRenderer>().sprite = numbers[ sec % 10 ];
        dahganSec.GetComponent<SpriteRenderer>().sprite = numbers[ sec / 10 ];
        yekanMin.GetComponent<SpriteRenderer>().sprite = numbers[ min % 10 ];
        dahganMin.GetComponent<SpriteRenderer>().sprite = numbers[ min / 10 ];
    }
}
