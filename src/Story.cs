/*
 * Plays a level's story narration while scrolling the story upward, and fades the story panel and
 * its text in and out according to a stored status. Awake marks the level as read. Start reads the
 * sound choice, status and language, then after delay applies the status and starts playback.
 * PlaySound uses the built-in clip for sound 0, loads a recorded WAV from the voice folder for
 * other choices except 3, and stops for 3. Status 0 fades fully in, 4 fades to half alpha and
 * becomes 1, and 2 fades out.
 */
using UnityEngine;
using System.Collections;
public class Story : MonoBehaviour
{
    WWW www;
    int status;
    public float speed = 1;
    public float delay;
    public Sprite enableButton;
    Sprite disableButton;
    string levelIndex;
    string soundIndex;
    Transform button;
    Transform story;
    Transform text;
    Transform boarder;
    Transform animationDown;
    float audioTime;
    float c;
    float colorAlpha;
    float t;
    string voiceFolderName;
    bool firstTimeHitButton;
    Vector3 firstStoryPosition;
    AudioClip originalSound;
    int levelCount;

    void Awake ()
    {
        // The scene name serves as the level number. It is stored both as a read flag and as
        // LastLevelRead, which SelectLevel uses to preselect a level.
        PlayerPrefs.SetString( "Level" + Application.loadedLevelName, "true" );
        PlayerPrefs.SetString( "LastLevelRead", Application.loadedLevelName );
    }

    void Start ()
    {
        levelCount = PlayerPrefs.GetInt( "LevelCount" );
        voiceFolderName = PlayerPrefs.GetString( "VoiceFolderName" );
        originalSound = audio.clip;
        boarder = transform.FindChild( "Boarder" );
        story = transform.FindChild( "Boarder/story" );
        text = story.FindChild( "text" );
        button = transform.FindChild( "Buttons/Down/storyButton" );
        animationDown = transform.FindChild( "AnimationDown" );
        disableButton = button.GetComponent<SpriteRenderer>().sprite;
        levelIndex = Application.loadedLevelName;
        soundIndex = PlayerPrefs.GetInt( "DefaultSound", 0 ).ToString();
        firstStoryPosition = story.position;
        status = PlayerPrefs.GetInt( "StoryStatus", 2 );
        // A saved 1 restarts as 4, which fades in to half alpha and then becomes 1. The default 2
        // fades out.
        if( status == 1 ){ status = 4; }
        Invoke( "CheckStatus", delay );
        Invoke( "PlaySound", delay );

        SelectLanguage( PlayerPrefs.GetString( "Language", "persian" ) );
    }

    void Update ()
    {
        if( audio.isPlaying )
        {
            story.Translate( 0, speed * Time.deltaTime, 0 );
        }
        // Every frame within 0.1 s of the clip's end, sound 0 asks a parent for the next level.
        // Other choices except 3 make the next-shot control glow, unless this is the last level.
        if( audio.time >= audio.clip.length - 0.1f )
        {
            if( soundIndex == "0" ){ SendMessageUpwards( "NextLevel" ); }
            else if( soundIndex != "3" && int.Parse( levelIndex ) < levelCount ){ BroadcastMessage( "NextShotGlow" ); }
        }
    }

    /// <summary>
    /// Cancels any running fade, steps the status, saves it and reapplies it, so the cycle is 0, 1,
    /// 2. Example: 2 steps to 3 and 4 steps to 5, and both wrap to 0. A press before the first
    /// CheckStatus always lands on 0.
    /// </summary>
    void EnableButton ()
    {
        CancelInvoke( "FadeAlpha" );
        CancelInvoke( "CheckStatus" );
        status ++;
        if( status > 2 || !firstTimeHitButton ){ status = 0;  }
        PlayerPrefs.SetInt( "StoryStatus", status );
        CheckStatus();
    }

    /// <summary>
    /// Sets the fade step and the button sprite for the status. Status 0 and 4 enable the border
    /// collider, 2 disables it, and 1 leaves it unchanged.
    /// </summary>
    void CheckStatus ()
    {
        firstTimeHitButton = true;
        if( status == 0 )
        {
            button.GetComponent<SpriteRenderer>().sprite = enableButton;
            colorAlpha = 0.02f;
            boarder.collider2D.enabled = true;
            FadeAlpha();
        }
        else if( status == 1 )
        {
            colorAlpha = -0.01f;
            FadeAlpha();
        }
        else if( status == 2 )
        {
            button.GetComponent<SpriteRenderer>().sprite = disableButton;
            button.GetComponent<SpriteRenderer>().color = Color.white;
            TextColor( Color.white );
            colorAlpha = -0.01f;
            boarder.collider2D.enabled = false;
            FadeAlpha();
        }
        else if( status == 4 )
        {
            button.GetComponent<SpriteRenderer>().sprite = enableButton;
            colorAlpha = 0.01f;
            boarder.collider2D.enabled = true;
            FadeAlpha();
        }
    }

    void FadeAlpha ()
    {
        // The first call starts this method repeating every 0.01 s. Each call moves alpha by
        // colorAlpha and cancels the repeat at its limit. Example: status 0 rising from 0 in steps
        // of 0.02 takes about 50 calls.
        if( !IsInvoking( "FadeAlpha" ) ){ InvokeRepeating( "FadeAlpha", 0, 0.01f ); }
        // Alpha is read back from this object's own sprite, so a fade continues from wherever the
        // last one stopped.
        c = GetComponent<SpriteRenderer>().color.a;
        c += colorAlpha;
        if( status == 0 )
        {
            if( c > 1 ){ c = 1; CancelInvoke( "FadeAlpha" ); }
        }
        else if( status == 1 )
        {
            if( c < 0.5f ){ c = 0.5f; CancelInvoke( "FadeAlpha" ); }
        }
        else if( status == 2 )
        {
            if( c < 0 ){ c = 0; CancelInvoke( "FadeAlpha" ); }
        }
        else if( status == 4 )
        {
            // At half alpha, status 4 becomes 1. The text is drawn at twice the panel alpha, so it
            // reaches full opacity as the panel reaches half.
            if( c > 0.5f ){ c = 0.5f; status = 1;
                CancelInvoke( "FadeAlpha" ); }
            TextColor( new Color( 1, 1, 1, c * 2 ) );
        }
        // In status 2 the button stays white as CheckStatus set it, and in status 1 the text keeps
        // its last colour.
        if( status != 2 ){ button.GetComponent<SpriteRenderer>().color = new Color( 1, 1, 1, c ); }
        if( status != 1 ){ TextColor( new Color( 1, 1, 1, c ) ); }
        GetComponent<SpriteRenderer>().color = new Color( 1, 1, 1, c );
    }

    void PlaySound ()
    {
        // Each playback restarts the scroll from the saved start position and tells the child
        // controls to unglow and reset.
        story.position = firstStoryPosition;
        BroadcastMessage( "NextShotUnGlow" );
        BroadcastMessage( "ResetValue" );
        audio.volume = PlayerPrefs.GetFloat( "StoryVolume", 0.5f ); 
        if( soundIndex == "0" )
        {
            audio.clip = originalSound;
            audio.Play();
        }
        else if( soundIndex != "3" )
        {
            StartCoroutine( ChooseSound() );
        }
        else if( soundIndex == "3" )
        {
            audio.Stop();
        }
    }

    IEnumerator ChooseSound ()
    {
        www = new WWW( "file:///sdcard/" + voiceFolderName + "/Level" + levelIndex + "Sound" + soundIndex + ".wav" );
        yield return www;
        if( !string.IsNullOrEmpty( www.error ) ){ audio.Stop(); yield break; }
        audio.clip = www.audioClip;
        audio.Play();
    }

    void OnPause ()
    {
            // Only a playing clip is paused, so OnResume acts only when an audioTime above zero
            // was saved.
            if( audio.isPlaying )
            {
                audioTime = audio.time;
                audio.Pause();
            }
    }

    void OnResume ()
    {
        if( audioTime > 0 )
        {
            audio.Play();
            // The position is set after Play and then cleared, so a second resume does nothing.
            audio.time = audioTime;
            audioTime = 0f;
        }
    }

    void OnEndLevel ()
    {
        // Fades the volume out and hides the panel.
        VolumeDown();
        status = 2;
        CheckStatus();
    }

    void VolumeDown ()
    {
        // Lowers the volume by 0.05 every 0.05 s until it is below 0.05, then sets it to 0.
        // Starting from 0.5 this takes about ten steps.
        float v = audio.volume;
        if( v >= 0.05f )
        {
            v -= 0.05f;
            Invoke( "VolumeDown", 0.05f );
        }
        else v = 0;
        audio.volume = v;
    }

    void ChangeSound ( int x )
    {
        // Replaces any pending PlaySound, fades the current clip down and plays the new choice 1.5
        // s later. PlaySound restores the volume from StoryVolume.
        CancelInvoke( "PlaySound" );
        soundIndex = x.ToString();
        VolumeDown();
        Invoke( "PlaySound", 1.5f );
    }

    void TextColor ( Color newColor )
    {
        for( int a = 0; a < text.childCount; a ++ )
        {
            // Each text child must have at least three children that carry exSprite.
            text.GetChild( a ).GetChild( 0 ).GetComponent<exSprite>().color = newColor;
            text.GetChild( a ).GetChild( 1 ).GetComponent<exSprite>().color = newColor;
            text.GetChild( a ).GetChild( 2 ).GetComponent<exSprite>().color = newColor;
        }
    }

    void SelectLanguage ( string language )
    {
        // Every language child is hidden first, so an unrecognised language leaves none shown.
        for( int a = 0; a < text.childCount; a++ ){ text.GetChild( a ).gameObject.SetActive( false ); }
        if( language == "persian" ){ text.FindChild( "Persian" ).gameObject.SetActive( true ); }
        else if( language == "english" ){ text.FindChild( "English" ).gameObject.SetActive( true ); }
        else if( language == "arabic" ){ text.FindChild( "Arabic" ).gameObject.SetActive( true ); }
    }
}
