/*
 * Records narration from the default microphone at 16000 Hz and collects the samples across
 * pauses. It then writes them as a WAV under the voice folder for the selected level and sound.
 * StartRec builds the path in st, and if a file already exists it asks a parent to confirm
 * overwriting instead of starting. Starts and stops are also sent on this object as EnableRec and
 * DisableRec for Timer. PlayRec, PausePlay, ResumePlay and StopPlay play the saved file back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class audioRec : MonoBehaviour
{
    public static String st = string.Empty;
    private AudioClip myAudioClip;
    WWW aud;
    WWW www;
    public Texture tx;
    bool creatingFile;
    List<float> samples = new List<float>();
    float playTime;

    void Start ()
    {
    }

    void Update ()
    {
    }

    void StartRec ()
    {
        // st is static and is the path StopRec writes to, so the file is fixed when recording
        // starts.
        st = "/sdcard/" + PlayerPrefs.GetString( "VoiceFolderName" ) + "/Level" + PlayerPrefs.GetString( "SelectedLevel" ) + "Sound" + PlayerPrefs.GetString( "SelectedSound" ) + ".wav";
        if( File.Exists( st ) ){ SendMessageUpwards( "OverWriteSound" ); }
        else { ConfirmStartRec1(); }
    }

    void ConfirmStartRec1 ()
    {
        // A fresh take drops any samples kept from an earlier recording.
        samples.Clear();
        // Non-looping clip of up to 300 seconds at 16000 Hz.
        myAudioClip = Microphone.Start( null, false, 300, 16000 );
        creatingFile = true;
        SendMessage( "EnableRec" );
    }

    // Keeps what the microphone has heard so far and holds it; Timer takes PauseRec itself.
    void PauseRec ()
    {
        if( !Microphone.IsRecording( null ) ){ return; }
        // GetPosition gives the number of samples written so far, so only the heard part is
        // copied. Example: 10 s at 16000 Hz gives 160000.
        float [] heard = new float [ Microphone.GetPosition( null ) ];
        myAudioClip.GetData( heard, 0 );
        samples.AddRange( heard );
        Microphone.End( null );
    }

    void ResumeRec ()
    {
        // Resumes only a recording that was started and is currently paused.
        if( !creatingFile || Microphone.IsRecording( null ) ){ return; }
        myAudioClip = Microphone.Start( null, false, 300, 16000 );
        SendMessage( "EnableRec" );
    }

    // Writes what was kept as a 16-bit PCM mono WAV.
    void StopRec ()
    {
        if( !creatingFile ){ return; }
        PauseRec();
        creatingFile = false;
        // Creates the voice folder if it is missing before the file is created.
        Directory.CreateDirectory( Path.GetDirectoryName( st ) );
        using( BinaryWriter wav = new BinaryWriter( File.Create( st ) ) )
        {
            wav.Write( "RIFF".ToCharArray() );
            // The RIFF size counts 36 header bytes after this field plus two bytes per sample, so
            // 160000 samples give 320036.
            wav.Write( 36 + samples.Count * 2 );
            wav.Write( "WAVEfmt ".ToCharArray() );
            // A 16-byte fmt chunk follows: PCM format 1, one channel, the clip rate, a byte rate
            // of rate*2, block align 2 and 16 bits per sample.
            wav.Write( 16 );
            wav.Write( (short)1 );
            wav.Write( (short)1 );
            wav.Write( myAudioClip.frequency );
            wav.Write( myAudioClip.frequency * 2 );
            wav.Write( (short)2 );
            wav.Write( (short)16 );
            wav.Write( "data".ToCharArray() );
            wav.Write( samples.Count * 2 );
            // Samples are clamped to -1..1 and scaled by 32767, so 0.5 becomes 16383.
            foreach( float s in samples ){ wav.Write( (short)( Math.Max( -1f, Math.Min( 1f, s ) ) * 32767 ) ); }
        }
        SendMessage( "DisableRec" );
        // Refreshes the recording marks on the level list so the new file shows up.
        transform.Find( "/AnimationUp/StoryBackGround/Boarder" ).BroadcastMessage( "SetRecIcon" );
    }

    IEnumerator PlayRec ()
    {
        // Loads the same path that StartRec builds, read fresh from PlayerPrefs.
        www = new WWW( "file:///sdcard/" + PlayerPrefs.GetString( "VoiceFolderName" ) + "/Level" + PlayerPrefs.GetString( "SelectedLevel" ) + "Sound" + PlayerPrefs.GetString( "SelectedSound" ) + ".wav" );
        yield return www;
        audio.clip = www.audioClip;
        audio.volume = PlayerPrefs.GetFloat( "StoryVolume", 0.5f );
        audio.Play();
    }

    void PausePlay ()
    {
        // playTime is saved only while playing and is cleared after resuming.
        if( audio.isPlaying )
        {
            playTime = audio.time;
            audio.Pause();
        }
    }

    void ResumePlay ()
    {
        if( playTime > 0 )
        {
            audio.Play();
            audio.time = playTime;
            playTime = 0;
        }
    }

    void StopPlay ()
    {
        // Clearing playTime keeps a later ResumePlay from restarting a stopped clip.
        audio.Stop();
        playTime = 0;
    }

    // The play button takes taps only while the selected level has a recording in the selected voice.
    void ChangePlayStatus ( bool status )
    {
        transform.FindChild( "playRec" ).collider2D.enabled = status;
    }
}
