using UnityEngine;

/// <summary>
/// The boss behind the safe zone. The first Dogeza part that touches it makes it charge, once: its
/// parts are set free and pushed toward that part, and the round ends as failed.
/// </summary>
public class BossBehave : MonoBehaviour
{
    [SerializeField]
    float _chargeForce = 10f; // 돌진 힘

    protected bool _isCharge;
    protected GameObject[] bodys;

    protected virtual void Start()
    {
        bodys = GameObject.FindGameObjectsWithTag(PublicSet.bossTag);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag(PublicSet.bodyTag))
        {
            SetBodyMove(col.gameObject);
        }
    }

    public virtual void SetBodyMove(GameObject firstTouch)
    {
        if (!_isCharge)
        {
            _isCharge = true;

            for (int i = 0; i < bodys.Length; i++)
            {
                Rigidbody2D body = bodys[i].GetComponent<Rigidbody2D>();
                body.constraints = RigidbodyConstraints2D.None;
                Vector2 toward = firstTouch.transform.position - bodys[i].transform.position;
                body.AddForce(toward.normalized * _chargeForce, ForceMode2D.Impulse);
            }
            GameManager._instance.BossAttacked();
        }
    }
}
