/*
 * Plays a contact sound when a body part hits this floor after the jump and before the round ends:
 * arms and head play the tap sound, and torso and legs play the landing sound.
 */
using UnityEngine;

public class FloorBehave : MonoBehaviour
{
    protected bool _firstContact = true;

    protected void OnCollisionEnter2D(Collision2D col)
    {
        if (GameManager._instance.IsJumped)
        {
            if (!GameManager._instance.EndFlag)
            {
                if (col.gameObject.CompareTag("Body"))
                {
                    // Parts are told apart by object name, so any other name under the Body tag
                    // plays nothing.
                    switch (col.gameObject.name)
                    {
                        case "Arm1":
                        case "Arm2":
                        case "Head":
                        case "BodyArm":
                            SoundManager._instance.CallPlaySound(PublicSet.Sound.Tap);
                            break;
                        case "Body":
                        case "BodyLeg":
                        case "Leg1":
                        case "Leg2":
                            SoundManager._instance.CallPlaySound(PublicSet.Sound.Landing);
                            break;
                    }
                }
            }
        }
    }
}
