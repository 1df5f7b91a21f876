/*
 * Forwards entries by colliders tagged Wall to the nearest ObsBase found on this object or its
 * parents, which Start looks up once.
 */
using UnityEngine;

public class ObsTriggerEvent : MonoBase
{
    private ObsBase obs;
    protected override void Start()
    {
        obs = transform.GetComponentInParent<ObsBase>();
    }

    protected override void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Wall") && obs != null)
        {
            obs.OnWallTrigger();
        }
    }
}
