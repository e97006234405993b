using UnityEngine;

/// <summary>
/// Plays SoundLibrary's music and effects, each clip loaded from Resources/Sound by its name.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance { get; set; }

    AudioSource bgmSource;
    AudioSource seSource;

    void Awake()
    {
        Instance = this;
        bgmSource = gameObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
        seSource = gameObject.AddComponent<AudioSource>();
    }

    // Loops the music in place of the one playing.
    public void play(SoundLibrary.BGM bgm)
    {
        bgmSource.clip = Resources.Load<AudioClip>("Sound/BGM/" + bgm.ToString());
        bgmSource.Play();
    }

    // Plays the effect once.
    public void play(SoundLibrary.SE se)
    {
        seSource.clip = Resources.Load<AudioClip>("Sound/SE/" + se.ToString());
        seSource.Play();
    }
}
