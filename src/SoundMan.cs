using UnityEngine;

/// <summary>
/// Plays the game's sounds when sound is on in Saves_J.
/// </summary>
public class SoundMan : MonoBehaviour
{
    public static SoundMan Instance;

    public AudioSource source;

    public AudioClip roulette;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void PlayRoulette()
    {
        if (Saves_J.soundPlay)
        {
            source.clip = roulette;
            source.Play();
        }
    }

    public void StopPlay()
    {
        source.Stop();
    }
}
