/*
 * Highlights one level and its matching story when the menu is enabled, starting from the last
 * level read. On the SoundManage scene it also marks each level that already has a recording.
 * GetLevel turns every level to its off state and hides every story, then turns on the chosen one
 * and moves the halo onto it. SetRecIcon checks one WAV file per level in the voice folder and
 * tells createSound whether the play button should take taps.
 */
using UnityEngine;
using System.IO;

public class SelectLevel : MonoBehaviour
{
    FileInfo soundPath;

    public Transform halo;
    string voiceFolderName;
    public Transform createSound;
    Transform levels;
 
    void OnEnable ()
    {
        levels = transform.FindChild( "Levels" );
        voiceFolderName = PlayerPrefs.GetString( "VoiceFolderName" );

        // Defaults to "1" when no level has been read. The value is also stored as SelectedLevel,
        // which SetRecIcon reads back.
        string lastRead = PlayerPrefs.GetString( "LastLevelRead", "1" );
        PlayerPrefs.SetString( "SelectedLevel", lastRead );
        GetLevel( int.Parse( lastRead ) );
        SetRecIcon();
    }
 
    /// <summary>
    /// x is 1-based, so level 3 uses child index 2 under both Levels and Stories. Stories needs at
    /// least as many children as Levels.
    /// </summary>
    void GetLevel ( int x )
    {
        for( int i = 0; i < transform.FindChild( "Levels" ).childCount; i++ )
        {
            transform.FindChild( "Levels" ).transform.GetChild( i ).FindChild( "off" ).gameObject.SetActiveRecursively( true );
            transform.FindChild( "Levels" ).transform.GetChild( i ).FindChild( "on" ).gameObject.SetActiveRecursively( false );
            transform.FindChild( "Stories" ).transform.GetChild( i ).gameObject.SetActiveRecursively( false );               
        }
        transform.FindChild( "Levels" ).transform.GetChild( x - 1 ).FindChild( "on" ).gameObject.SetActiveRecursively( true );
        transform.FindChild( "Stories" ).transform.GetChild( x - 1 ).gameObject.SetActiveRecursively( true );               
        // Parenting the halo to the chosen level and zeroing its local x and y centres it there,
        // at a fixed local depth.
        halo.parent = transform.FindChild( "Levels" ).transform.GetChild( x - 1 );
        halo.localPosition = new Vector3( 0, 0, -0.11f );
    }

    void SetRecIcon ()
    {
        if( Application.loadedLevelName == "SoundManage" )
        {
            // Play is allowed first and is switched off inside the loop only when the selected
            // level has no file.
            createSound.SendMessage( "ChangePlayStatus", true );
            string selectedSound = PlayerPrefs.GetString( "SelectedSound" );
            for( int i = 1; i < levels.childCount + 1; i++ )
            {
                // Level children are found by the names "1", "2" and so on. With voice folder
                // Voices and sound 2, level 1 checks /sdcard/Voices/Level1Sound2.wav.
                soundPath = new FileInfo("/sdcard/" + voiceFolderName + "/Level" + i + "Sound" + selectedSound + ".wav" );
                if( soundPath.Exists )
                {  
                    transform.FindChild( "Levels" ).FindChild( i.ToString() ).FindChild( "RecIcon" ).gameObject.SetActive( true );
                }
                else 
                {
                    transform.FindChild( "Levels" ).FindChild( i.ToString() ).FindChild( "RecIcon" ).gameObject.SetActive( false );
                    string y = PlayerPrefs.GetString( "SelectedLevel" );
                    if( int.Parse( y ) == i ){ createSound.SendMessage( "ChangePlayStatus", false ); }
                }
            }
        }
    }
}
