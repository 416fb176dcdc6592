/*
 * Platform on a HingeJoint2D that, when auto-rotate is set, rocks back and forth by reversing its
 * motor at the edges of its swing.
 */
using UnityEngine;

public class SeesawBehave : FloorBehave
{

    [SerializeField]
    private bool _isAutoRotate; // 움직임
    [SerializeField]
    private float _speed = 7f;

    private HingeJoint2D _hinge;
    private JointMotor2D _motor;

    void Start()
    {
        _hinge = gameObject.GetComponent<HingeJoint2D>();
        // JointMotor2D is a struct, so this is a copy, and every change must be written back
        // through _hinge.motor to take effect.
        _motor = _hinge.motor;
        if (_isAutoRotate == true) // 돌아가는 만큼 설정
        {
            _hinge.useMotor = true;
        }
        else
        {
            _hinge.useMotor = false;
        }
    }


    void Update()
    {
        if (_isAutoRotate == true)
        {
            float rotation = transform.rotation.eulerAngles.z;
            // A starting speed of 0 takes the else branch.
            if (_motor.motorSpeed < 0) // 왼쪽 회전 중일 때
            {
                // eulerAngles.z runs from 0 to 360, so for example 20 is treated as a tilt past
                // +15 and 350 as a tilt of -10.
                if (rotation >= 15f && rotation <= 180f) // 15~180도 이내면
                {
                    _motor.motorSpeed = _speed; // 반대 방향으로 회전시킨다
                    _hinge.motor = _motor;
                }
            }
            else // 오른쪽 회전 중일 때
            {
                if (rotation >= 180f && rotation <= 345f) // 180~345도 이내면
                {
                    _motor.motorSpeed = -_speed; // 반대 방향으로 회전시킨다
                    _hinge.motor = _motor;
                }
            }
        }
    }
}
