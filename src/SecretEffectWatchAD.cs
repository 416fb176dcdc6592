/*
 * Button hook that asks the full-size menu ad to show.
 */
using UnityEngine;

public class SecretEffectWatchAD : MonoBehaviour {

    public void CallAD()
    {
        BannerADFullSizeOnMenu._instance.ShowAD();
    }
}
