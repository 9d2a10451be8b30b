using UnityEngine;
using System;

public class audioRec : MonoBehaviour
{
    public static String st = string.Empty;
    private AudioClip myAudioClip;
    WWW aud;
    WWW www;
    public Texture tx;
    bool creatingFile;

    void Start ()
    {
    }

    void Update ()
    {
    }
}
