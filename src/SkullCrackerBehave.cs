using UnityEngine;

public class SkullCrackerBehave : MonoBehaviour {

    [SerializeField]
    private bool _isLeft = true; // 방향
    [SerializeField]
    private float _force = 1000f; // 스크류에 들어가는 힘

    private Rigidbody2D _rigidBody; // 스크류의 리지드 바디

    // Use this for initialization
    void Start () {
        // A single impulse at start. After that the body moves by physics alone; an impulse of
        // 1000 on mass 10 gives a speed of 100.
        _rigidBody = GetComponent<Rigidbody2D>();
        if (_isLeft)
        {
            _rigidBody.AddForce(Vector2.left * _force, ForceMode2D.Impulse);
        }
        else
        {
            _rigidBody.AddForce(Vector2.right * _force, ForceMode2D.Impulse);
        }
	}
}
