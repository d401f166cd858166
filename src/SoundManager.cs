/*
 * Plays a clip once through its audio source, reached through the static sm field that Awake sets.
 * Level2Sounds groups the laser, correct and wrong clips.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager sm;
    public AudioSource audioSource;
    public Level2Sounds level2Sounds;

    void Awake()
    {
        sm = this;
    }

    public void PlaySound(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}

[System.Serializable]
public class Level2Sounds
{
    public AudioClip laserSound;
    public AudioClip correctSound;
    public AudioClip wrongSound;
}
