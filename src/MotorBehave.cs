/*
 * Spins this object about the z axis at rotSpeed degrees per second, counter-clockwise when
 * _reverse is set and clockwise otherwise.
 */
using UnityEngine;

public class MotorBehave : MonoBehaviour
{
    [SerializeField]
    float rotSpeed = 30;
    [SerializeField]
    bool _reverse;

    Transform _tr;
    /// <summary>
    /// The angle is kept here and rebuilt each frame, so a rotation set elsewhere is overwritten.
    /// </summary>
    float rotZ = 0;

    void Awake()
    {
        _tr = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (_reverse)
        {
            rotZ += Time.deltaTime * rotSpeed;
            transform.rotation = Quaternion.Euler(0f, 0f, rotZ);
        }
        else
        {
            rotZ -= Time.deltaTime * rotSpeed;
            transform.rotation = Quaternion.Euler(0f, 0f, rotZ);
        }
    }
}
