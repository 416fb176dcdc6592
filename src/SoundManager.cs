/*
 * Plays sound effects from a clip array indexed by PublicSet.Sound, muting itself at start if the
 * saved sound setting is off. CallPlaySound is rate-limited by a 0.2-second gate that Update
 * reopens.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    [SerializeField]
    private AudioClip[] playAudio;

    private AudioSource _audio;
    /// <summary>
    /// Once a sound plays, further CallPlaySound calls are dropped until Update has counted _delay
    /// down past zero.
    /// </summary>
    private bool _canPlay = true; // 소리 중첩 방지
    private float _delay = 0.2f;

    public static SoundManager _instance;

    void Awake()
    {
        _instance = this;
        _audio = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start () {
		// Any stored value other than 0 mutes every effect for the whole scene.
		if(PlayerPrefs.GetInt(PublicSet.soundEffOff) == 0)
        {
            _audio.volume = 1;
        }
        else
        {
            _audio.volume = 0;
        }
	}

    public void CallPlaySound(PublicSet.Sound sound)
    {
        if (_canPlay) // 플레이 가능하면
        {
            _canPlay = false; // 소리 겹치지 않게 딜레이
            // An enum value beyond the assigned clips only logs a message, but it still closes the
            // gate.
            if (((int)sound) < playAudio.Length)
            {
                _audio.PlayOneShot(playAudio[(int)sound]);
            }
            else
            {
                Debug.Log("배열 범위를 벗어났음");
            }
        }
    }

    /// <summary>
    /// This method and PlayEndSound play at once, without waiting for the 0.2-second gate or
    /// closing it.
    /// </summary>
    public void PlayClockItem()
    {
        _audio.PlayOneShot(playAudio[(int)PublicSet.Sound.Clock]);
    }

    public void PlayEndSound()
    {
        _audio.PlayOneShot(playAudio[(int)PublicSet.Sound.Hit]);
    }

    void Update()
    {
        if (!_canPlay)
        {
            _delay -= Time.deltaTime;
            if (_delay < 0)
            {
                _delay = 0.2f;
                _canPlay = true;
            }
        }
    }
}
