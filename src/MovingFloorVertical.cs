/*
 * Moves this object up and down between _bottom and _top at speed units per second, starting
 * upward.
 */
using UnityEngine;

public class MovingFloorVertical : MonoBehaviour
{
    Transform tr;
    [SerializeField]
    float speed = 1f;
    bool goUp = true;
    [SerializeField]
    float _bottom;
    [SerializeField]
    float _top;

    void Start()
    {
        tr = transform;
    }

    void Update()
    {
        if (goUp)
        {
            // It turns only on the frame after passing an end, so it overshoots by up to one
            // frame's step.
            if (tr.position.y <= _top)
            {
                tr.position += Vector3.up * speed * Time.deltaTime;
            }
            else { goUp = false; }
        }
        else
        {
            if (tr.position.y >= _bottom)
            {
                tr.position += Vector3.down * speed * Time.deltaTime;
            }
            else { goUp = true; }
        }
    }
}
