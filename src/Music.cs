/*
 * Inspector-editable pair of a track's display name and audio clip.
 */
using UnityEngine;

[System.Serializable]
public class Music
{
    public string Name;
    public AudioClip Clip;
}
