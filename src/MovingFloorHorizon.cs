using UnityEngine;

public class MovingFloorHorizon : MonoBehaviour
{
    Transform tr;
    [SerializeField]
    float speed = 1f;
    [SerializeField]
    bool goLeft = true;
    [SerializeField]
    float left;
    [SerializeField]
    float right;
    Rigidbody2D _body;

    void Start()
    {
        tr = transform;
        _body = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Moves by force rather than position, so the speed carries momentum and can pass left or
    /// right before it turns around. The force goes in once per physics step, so the speed does not
    /// follow the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (goLeft)
        {
            if (tr.position.x >= left)
            {
                _body.AddForce(Vector2.left * speed);
            }
            else { goLeft = false; }
        }
        else
        {
            if (tr.position.x <= right)
            {
                _body.AddForce(Vector2.right * speed);
            }
            else { goLeft = true; }
        }
    }
}
