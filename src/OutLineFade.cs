/*
 * Pulses the alpha of this UI Outline between 0 and 1 while keeping its starting colour. At 2
 * alpha per second, each way takes about 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutLineFade : MonoBehaviour
{
    Outline fadeOutline;
    Color outLineColor;
    bool darker = true;
    float alpha = 1f;

    void Start()
    {
        fadeOutline = GetComponent<Outline>();
        outLineColor = fadeOutline.effectColor;
    }

    void Update()
    {
        if (darker)
        {
            alpha -= Time.deltaTime * 2;
            Color newColor = new Color(outLineColor.r, outLineColor.g, outLineColor.b, alpha);
            fadeOutline.effectColor = newColor;
            // Alpha is written before the turn test, so for one frame it can sit just below 0 or
            // above 1.
            if (alpha < 0f)
            {
                darker = false;
            }
        }
        else
        {
            alpha += Time.deltaTime * 2;
            Color newColor = new Color(outLineColor.r, outLineColor.g, outLineColor.b, alpha);
            fadeOutline.effectColor = newColor;
            if (alpha > 1f)
            {
                darker = true;
            }
        }
    }
}
