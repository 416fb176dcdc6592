/*
 * Steam zone that pushes the body or the guy upward while it overlaps them.
 */
using UnityEngine;

public class SteamBehave : MonoBehaviour {

    [SerializeField]
    private float _force = 20f; // 위로 올라가는 힘

    void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject.CompareTag(PublicSet.bodyTag)||other.gameObject.CompareTag(PublicSet.guyTag)) 
        {
            // Runs on every physics step while the overlap lasts, using the default continuous
            // force mode.
            other.GetComponent<Rigidbody2D>().AddForce(Vector2.up * _force);
        }
    }
}
