/*
 * Obstacle that explodes when a bullet hits it after the game has started. Until OnGameStart its
 * collider is off and its rigidbody kinematic, so it neither collides nor moves. The first bullet
 * after that spawns a pooled effect, pushes each rigidbody on the Obs layer within radius with an
 * explosion force, and destroys this object.
 */
using UnityEngine;

public class ObsBoom : ObsBase
{
    [Header("爆炸力")]
    public float power = 10;
    [Header("半径")]
    public float radius = 10;
    [Header("衰减值")]
    public float upwardsModifier = 10;

    private bool isBoom = false;

    private Collider _collider;
    private Rigidbody _rigidbody;
    private bool isReady;
    private Collider Collider
    {
        // Uses the collider on this object, or else the first one found in its children, and
        // caches it.
        get
        {
            if (_collider == null)
            {
                _collider = GetComponent<Collider>();
                if (_collider == null)
                    _collider = GetComponentInChildren<Collider>();
            }
            return _collider;
        }
    }
    private Rigidbody Rigidbody
    {
        get
        {
            if (_rigidbody == null)
            {
                _rigidbody = GetComponent<Rigidbody>();
                if (_rigidbody == null)
                    _rigidbody = GetComponentInChildren<Rigidbody>();
            }
            return _rigidbody;
        }
    }

    public override void Init(Vector3 pos = default, bool isEnemy = false)
    {
        isBoom = false;
        isReady = false;
        Collider.enabled = false;
        Rigidbody.isKinematic = true;
        base.Init(pos, isEnemy);        
    }

    public override void OnGameStart()
    {
        isReady = true;
        Rigidbody.isKinematic = false;
        Collider.enabled = true;
    }

    public override void OnBulletTrigger(Bullet bullet)
    {
        base.OnBulletTrigger(bullet);
        if (!isReady)
            return;
        // isBoom blocks a second explosion from another bullet in the same frame, before the
        // deferred Destroy takes effect.
        if (isBoom)
            return;
        OnBoom();
    }

    private void OnBoom()
    {
        isBoom = true;
        PoolManager.Spawn<Transform>("Boom", GameConfig.EffectPath, transform.position);
        // GetMask returns a bit mask, so OverlapSphere finds only colliders on the Obs layer.
        int layer = LayerMask.GetMask("Obs");
        Collider[] cols = Physics.OverlapSphere(transform.position, radius, layer);
        foreach (var item in cols)
        {
            item.GetComponent<Rigidbody>().AddExplosionForce(power,transform.position, radius, upwardsModifier);
        }
        Destroy(this.gameObject);
    }
}
