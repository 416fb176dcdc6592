/*
 * Settings screen that loads the music, sound and two unlock options from PlayerPrefs into its
 * toggles, then saves each toggle change back. Music and sound changes also update their on/off
 * labels and are passed on to the menu music and sound managers.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetOption : MonoBehaviour {

    [SerializeField]
    private Toggle musicToggle;
    [SerializeField]
    private Toggle soundToggle;
    [SerializeField]
    private Toggle unlockOneToggle;
    [SerializeField]
    private Toggle unlockTwoToggle;


    [SerializeField]
    private Text _musicToggelOffText;
    [SerializeField]
    private Text _musicToggelOnText;
    [SerializeField]
    private Text _soundToggelOffText;
    [SerializeField]
    private Text _soundToggelOnText;

    /// <summary>
    /// Raw PlayerPrefs values, read once in Start.
    /// </summary>
    private int soundEff;
    private int musicOff;
    private int unlockOne;
    private int unlockTwo;

    // Use this for initialization
    void Start () {

        // GetInt returns 0 for a key that has never been saved, so on first run music and sound
        // show as on and both unlocks show as off.
        soundEff = PlayerPrefs.GetInt(PublicSet.soundEffOff);
        musicOff = PlayerPrefs.GetInt(PublicSet.musicOff);
        unlockOne = PlayerPrefs.GetInt(PublicSet.unlockOne);
        unlockTwo = PlayerPrefs.GetInt(PublicSet.unlockTwo);

        // For sound and music, 0 stands for on, which is the reverse of the unlock keys below.
        if (soundEff == 0) // soundEff 켜진 상태
        {
            SoundToggleTextOn(true);
            soundToggle.isOn = true;
        }
        else // soundEff 꺼진 상태
        {
            SoundToggleTextOn(false);
            soundToggle.isOn = false;
        }

        if (musicOff == 0) // music 켜진 상태
        {
            MusicToggleTextOn(true);
            musicToggle.isOn = true;
        }
        else // 꺼진 상태
        {
            MusicToggleTextOn(false);
            musicToggle.isOn = false;
        }

        // For the unlock keys, 0 stands for off and any other value for on.
        if(unlockOne == 0)
        {
            unlockOneToggle.isOn = false;
        }
        else
        {
            unlockOneToggle.isOn = true;
        }

        if(unlockTwo == 0)
        {
            unlockTwoToggle.isOn = false;
        }
        else
        {
            unlockTwoToggle.isOn = true;
        }
    }

    /// <summary>
    /// Shows exactly one of the two music labels: the "on" text when enable is true and the "off"
    /// text when it is false.
    /// </summary>
    private void MusicToggleTextOn(bool enable)
    {
        if(enable) // 켜진상태
        {
            _musicToggelOnText.enabled = true;
            _musicToggelOffText.enabled = false;
        }
        else // 꺼진상태
        {
            _musicToggelOnText.enabled = false;
            _musicToggelOffText.enabled = true;
        }
    }

    /// <summary>
    /// Same label swap as MusicToggleTextOn, applied to the sound texts.
    /// </summary>
    private void SoundToggleTextOn(bool enable)
    {
        if (enable) // 켜진상태
        {
            _soundToggelOnText.enabled = true;
            _soundToggelOffText.enabled = false;
        }
        else // 꺼진상태
        {
            _soundToggelOnText.enabled = false;
            _soundToggelOffText.enabled = true;
        }
    }

    /// <summary>
    /// Takes the new toggle state. It updates the label, stores 0 for on and 1 for off under the
    /// musicOff key, then tells MenuMusicManager to turn music on or off.
    /// </summary>
    public void MusicToggle(bool enable)
    {
        if(enable)
        {
            MusicToggleTextOn(true);
            PlayerPrefs.SetInt(PublicSet.musicOff, 0);
            MenuMusicManager._instance.MusicEnable(true);
        }
        else
        {
            MusicToggleTextOn(false);
            PlayerPrefs.SetInt(PublicSet.musicOff, 1);
            MenuMusicManager._instance.MusicEnable(false);
        }
    }

    /// <summary>
    /// Works like MusicToggle, but for the soundEffOff key and MenuSoundManager.
    /// </summary>
    public void SoundToggle(bool enable)
    {
        if(enable)
        {
            SoundToggleTextOn(true);
            PlayerPrefs.SetInt(PublicSet.soundEffOff, 0);        
            MenuSoundManager._instance.SoundEnable(true);
        }
        else
        {
            SoundToggleTextOn(false);
            PlayerPrefs.SetInt(PublicSet.soundEffOff, 1);
            MenuSoundManager._instance.SoundEnable(false);
        }
    }

    /// <summary>
    /// Stores 1 when the toggle is on and 0 when it is off, the reverse of the music and sound
    /// keys.
    /// </summary>
    public void UnlockToggleOne(bool enable)
    {
        if (enable == true)
        {
            PlayerPrefs.SetInt(PublicSet.unlockOne, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PublicSet.unlockOne, 0);
        }
    }

    public void UnlockToggleTwo(bool enable)
    {
        if (enable == true)
        {
            PlayerPrefs.SetInt(PublicSet.unlockTwo, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PublicSet.unlockTwo, 0);
        }
    }
}
