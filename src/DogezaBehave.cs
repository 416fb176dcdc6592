using UnityEngine;

/// <summary>
/// The player's rag-doll. Its parts are named by PublicSet and tagged "Body", and the Body part
/// carries the others. Folding bends BodyArm and BodyLeg toward the bow pose, the legs at half the
/// arms' speed; unfolding bends them back.
/// </summary>
public class DogezaBehave : MonoBehaviour
{
    [SerializeField]
    Rigidbody2D _body;
    [SerializeField]
    Transform _bodyArm;
    [SerializeField]
    Transform _bodyLeg;

    [SerializeField]
    float _power = 15f; // 발사 힘 배율
    [SerializeField]
    float _foldAngle = 90f; // 도게자 자세의 각도
    [SerializeField]
    float _foldSpeed = 360f; // 초당 접히는 각도

    bool _isFold;
    float _armAngle;
    float _legAngle;

    public Transform GetBodyTransform()
    {
        return _body.transform;
    }

    /// <summary>
    /// The angle is the gauge's fill, a part of a full turn; the impulse grows with the force.
    /// </summary>
    public void SetMove(float angle, float force)
    {
        float radian = angle * 360f * Mathf.Deg2Rad;
        _body.AddForce(new Vector2(Mathf.Cos(radian), Mathf.Sin(radian)) * force * _power, ForceMode2D.Impulse);
    }

    public void FoldBody(bool isFold)
    {
        _isFold = isFold;
    }

    void Update()
    {
        float target = _isFold ? _foldAngle : 0f;
        _armAngle = Mathf.MoveTowards(_armAngle, target, _foldSpeed * Time.deltaTime);
        _legAngle = Mathf.MoveTowards(_legAngle, target, _foldSpeed * 0.5f * Time.deltaTime);
        _bodyArm.rotation = Quaternion.Euler(0f, 0f, _armAngle);
        _bodyLeg.rotation = Quaternion.Euler(0f, 0f, -_legAngle);
    }

    /// <summary>
    /// Perfect when BodyArm and BodyLeg are both folded, Half when one of them is.
    /// </summary>
    public PublicSet.Result CalcResult()
    {
        bool armFolded = _armAngle >= _foldAngle;
        bool legFolded = _legAngle >= _foldAngle;
        if (armFolded && legFolded)
        {
            return PublicSet.Result.Perfect;
        }
        if (armFolded || legFolded)
        {
            return PublicSet.Result.Half;
        }
        return PublicSet.Result.Nothing;
    }
}
