using UnityEngine;

public class ItemClockBehave : MonoBehaviour
{
    /// <summary>
    /// Any body part adds 10 seconds. Destroying the clock stops the same pickup from counting
    /// again.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Body"))
        {
            SoundManager._instance.PlayClockItem();
            GameManager._instance.AddTime();
            Destroy(gameObject);
        }
    }
}
