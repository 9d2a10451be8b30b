/*
 * Maps a saved volume in 0..1 to the slider's local x in -2.5..2.5 on start. From then on, every
 * half second, it saves the slider position back as a volume.
 */
using UnityEngine;
public class SoundVolume : MonoBehaviour
{
    public string targetVolume;
    public string targetVolume1;

    void Start ()
    {
        // The value is read from the targetVolume key and written to the targetVolume1 key.
        // Example: 0.5 gives 0.5*5-2.5 = 0.
        float x = PlayerPrefs.GetFloat( targetVolume, 0.5f ) * 5;
        x -= 2.5f;
        Vector3 newPosition = transform.localPosition;
        newPosition.x = x;
        transform.localPosition = newPosition;

        InvokeRepeating( "GetPosition", 1, 0.5f );
    }

    void GetPosition ()
    {
        float x = transform.localPosition.x + 2.5f;
        // Positions within 0.1 of the left end are saved as zero volume.
        if( x < 0.10f ){ x = 0; }
        PlayerPrefs.SetFloat( targetVolume1, x / 5 );
    }
}
