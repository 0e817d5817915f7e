/*
 * Play sounds through this object's own AudioSource, which Awake finds; PlayAtPoint instead plays
 * a clip at a world position, apart from this object.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds through its AudioSource.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    public static SoundPlayer Instance;

    private AudioSource linkAudioSource;

    private void Awake()
    {
        Instance = this;
        linkAudioSource = GetComponent<AudioSource>();
    }

    public void Play(AudioClip clip)
    {
        linkAudioSource.PlayOneShot(clip);
    }

    public void PlayAtPoint(AudioClip clip, Vector3 position)
    {
        AudioSource.PlayClipAtPoint(clip, position);
    }
}
