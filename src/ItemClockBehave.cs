using UnityEngine;

public class ItemClockBehave : MonoBehaviour
{
    private bool _isTaken;

    /// <summary>
    /// The first body part adds 10 seconds. _isTaken stops other parts entering in the same step
    /// from counting again before the clock is destroyed at the end of the frame.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!_isTaken && other.gameObject.CompareTag("Body"))
        {
            _isTaken = true;
            SoundManager._instance.PlayClockItem();
            GameManager._instance.AddTime();
            Destroy(gameObject);
        }
    }
}
