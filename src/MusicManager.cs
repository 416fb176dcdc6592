/*
 * Plays the stage music, muted when the saved musicOff flag is non-zero. EmergencyPlay raises the
 * pitch to 2.5 only while the game is not slowed to 0.3.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public static MusicManager _instance;
    AudioSource _audio;

    void Awake()
    {
        _instance = this;
        _audio = GetComponent<AudioSource>();
    }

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

    public void EmergencyPlay()
    {
        if (Time.timeScale > 0.3f)
        {
            _audio.pitch = 2.5f;
        }
    }

}
