/*
 * Plays menu click sounds through one AudioSource whose volume acts as the on/off switch. Start
 * reads the soundEffOff flag, where a non-zero value mutes, and SoundEnable switches the volume
 * without saving it.
 */
using UnityEngine;

public class MenuSoundManager : MonoBehaviour
{
    public static MenuSoundManager _instance;
    AudioSource _audio;

    [SerializeField]
    AudioClip _clickSound;

    void Awake()
    {
        _instance = this;
        _audio = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("soundEffOff") == 0)
        {
            _audio.volume = 1f;
        }
        else
        {
            _audio.volume = 0f;
        }
    }

    public void SetSoundButtonClick()
    {
        // PlayOneShot lets clicks overlap, and while the source is muted the clicks play silently.
        _audio.PlayOneShot(_clickSound);
    }

    public void SoundEnable(bool enable)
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
