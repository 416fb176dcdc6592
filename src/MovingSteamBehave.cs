/*
 * Moves this object left and right between _left and _right at speed units per second; goLeft sets
 * the first direction.
 */
using UnityEngine;

public class MovingSteamBehave : MonoBehaviour
{
    Transform tr;
    [SerializeField]
    float speed = 1f;
    [SerializeField]
    bool goLeft = true;
    [SerializeField]
    float _right;
    [SerializeField]
    float _left;

    void Start()
    {
        tr = transform;
    }

    void Update()
    {
        if (goLeft)
        {
            // If it starts left of _left while going left, it turns at once; each end is passed by
            // up to one frame's step.
            if (tr.position.x >= _left)
            {
                tr.position += Vector3.left * speed * Time.deltaTime;
            }
            else { goLeft = false; }
        }
        else
        {
            if (tr.position.x <= _right)
            {
                tr.position += Vector3.right * speed * Time.deltaTime;
            }
            else { goLeft = true; }
        }
    }
}
