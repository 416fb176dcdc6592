using UnityEngine;

/// <summary>
/// Its button gives the round up: the timer runs out with no score, so the round fails.
/// </summary>
public class ButtonGiveUp : MonoBehaviour
{
    public void GiveUp()
    {
        GameManager._instance.GameOverTime = 0f;
    }
}
