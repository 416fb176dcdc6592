/*
 * Plays the menu music at full volume or muted. Start reads the saved musicOff flag, where any
 * non-zero value mutes, and MusicEnable switches the volume at run time without saving it.
 */
using UnityEngine;

public class MenuMusicManager : MonoBehaviour
{
    public static MenuMusicManager _instance;
    AudioSource _audio;

    void Awake()
    {
        _instance = this;
        _audio = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("musicOff") == 0)
        {
            _audio.volume = 1f;
        }
        else
        {
            _audio.volume = 0f;
        }
    }

    public void MusicEnable(bool enable)
    {
        if (enable)
        {
            _audio.volume = 1f;
        }
        else
        {
            _audio.volume = 0f;
        }
    }

}
