/*
 * Serializable settings for one named clip; source is hidden in the Inspector, so it is assigned
 * from code.
 */
using UnityEngine.Audio;
using System;
using UnityEngine;

[System.Serializable]

public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(0f, 2f)]
    public float pitch;
   
    public bool loop;
    [HideInInspector]
    public AudioSource source;
}
