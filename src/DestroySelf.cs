/*
 * Hides the object it is attached to instead of destroying it.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour {

    public void OnDestroySelf()
    {
        gameObject.SetActive(false);
    }
}
