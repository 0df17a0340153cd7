using UnityEngine;

/// <summary>
/// Plays the game's sounds while the SOUND setting is ON.
/// </summary>
public class SoundManger : MonoBehaviour
{
    public static SoundManger instance;
    public AudioSource engine;
    public AudioSource star;

    void Awake()
    {
        instance = this;
    }

    public void EngineSound()
    {
        if (PlayerPrefs.GetString("SOUND") == "ON")
        {
            engine.Play();
        }
    }

    public void StarSound()
    {
        if (PlayerPrefs.GetString("SOUND") == "ON")
        {
            star.Play();
        }
    }
}
