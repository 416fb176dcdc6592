/*
 * Shared constants for the game: tags, layer and body-part names, PlayerPrefs keys, ad unit ids,
 * scene names, colours and state enums.
 */
using UnityEngine;

public class PublicSet
{

    public static string groundLayer = "Ground";
    public const string bodyTag = "Body";
    public const string bossTag = "Boss";
    public const string guyTag = "Guy";
    public const string loadImage = "LoadImage";

    public const string conveyorBeltTag = "ConveyorBelt";

    /// <summary>
    /// Ad unit identifiers in the "ca-app-pub-…/…" format, one for the small banner and one for the
    /// full-size ad.
    /// </summary>
    public const string appidBanner = "ca-app-pub-0000000000000000/0000000000";
    public const string appidBannerFullSize = "ca-app-pub-0000000000000000/1111111111";
    /// <summary>
    /// Thirty entries, so index 0 is "Scene_01" and index 29 is "Scene_30".
    /// </summary>
    public static string[] SceneName = new string[30]{ "Scene_01", "Scene_02", "Scene_03", "Scene_04", "Scene_05",
                                                    "Scene_06", "Scene_07", "Scene_08", "Scene_09", "Scene_10",
                                                    "Scene_11", "Scene_12", "Scene_13", "Scene_14", "Scene_15",
                                                    "Scene_16", "Scene_17", "Scene_18", "Scene_19", "Scene_20",
                                                    "Scene_21", "Scene_22", "Scene_23", "Scene_24", "Scene_25",
                                                    "Scene_26", "Scene_27", "Scene_28", "Scene_29", "Scene_30" };

    public const string head = "Head";
    public const string arm1 = "Arm1";
    public const string arm2 = "Arm2";
    public const string leg1 = "Leg1";
    public const string leg2 = "Leg2";
    public const string body = "Body";
    public const string bodyArm = "BodyArm";
    public const string bodyLeg = "BodyLeg";

    /// <summary>
    /// PlayerPrefs keys read by SetOption and SoundManager, where a stored 0 means the music or
    /// sound is on and 1 means it is off.
    /// </summary>
    public const string musicOff = "musicOff";
    public const string soundEffOff = "soundEffOff";

    /// <summary>
    /// PlayerPrefs keys for which SetOption stores 1 when the option is unlocked and 0 when it is
    /// not.
    /// </summary>
    public const string unlockOne = "unlockOne";
    public const string unlockTwo = "unlockTwo";

    public const string adTimer = "adTimer";

    /// <summary>
    /// Components are 1, 132/255 (about 0.518) and 0.
    /// </summary>
    public static Color CameraBackGroundColor = new Color(1f, 132f / 255f, 0f);

    /// <summary>
    /// SafeAreaBehave paints its zone red for Out, yellow for In and green for Dogeza.
    /// </summary>
    public class ColorSelect
    {
        public static Color Red = new Color(1f, 0f, 0f);
        public static Color Yellow = new Color(1f, 1f, 0f);
        public static Color Green = new Color(0f, 1f, 0f);
    }

    public enum StartPowerState
    {
        AngleCharge,//각도 충전
        PowerCharge,//파워 충전
        Disable
    }

    public enum SafeZoneState
    {
        Out,
        In,
        Dogeza
    }

    public enum Result
    {
        Nothing,
        Perfect,
        Half
    }

    /// <summary>
    /// SoundManager casts these values to int to index its clip array, so the clips must be
    /// assigned in this same order.
    /// </summary>
    public enum Sound
    {
        Landing,//착지소리
        Tap,//에너지 충전소리
        Hit,//충돌
        Clock//시간추가 마지막 아이템 사라질때
    }
}
