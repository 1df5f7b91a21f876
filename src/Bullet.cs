/*
 * Physics bullet that moves only while enabled and reports hits to obstacles tagged "Obs". The
 * ObsBase is looked up on the hit collider first, then on its parents.
 */
using UnityEngine;
using DG.Tweening;

public class Bullet : MonoBase
{
    public float speed;
    public Rigidbody _rigidbody;
    protected override void OnEnable()
    {
        _rigidbody.isKinematic = false;
    }

    public void Init(Vector3 dir)
    {
        // dir is not normalized, so its length scales the speed. For example, length 2 with speed
        // 10 gives 20 units per second.
        _rigidbody.velocity = dir * speed;
    }

    protected override void OnDisable()
    {
        _rigidbody.isKinematic = true;
    }

    #region 子弹触发响应
    protected override void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Obs"))
        {
            var temp = collision.collider.GetComponent<ObsBase>();
            if(temp==null)
                temp = collision.collider.GetComponentInParent<ObsBase>();
            if (temp != null)
            {
                temp.OnBulletTrigger(this);
            }
        }
    }
    #endregion
}
