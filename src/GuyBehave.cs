/*
 * A boss variant whose Start collects every object tagged Guy. On the first touch it removes all
 * Rigidbody2D constraints on them, and _isCharge keeps this to once.
 */
using UnityEngine;

public class GuyBehave : BossBehave
{
    public override void SetBodyMove(GameObject firstTouch)
    {
        if (!_isCharge)
        {
            _isCharge = true;

            for (int i = 0; i < bodys.Length; i++)
            {
                bodys[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
        }
    }

    protected override void Start()
    {
        bodys = GameObject.FindGameObjectsWithTag("Guy");
    }
}
