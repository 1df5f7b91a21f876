/*
 * Plain obstacle that caches, at Start, the first rigidbody found on itself or its children.
 */
using UnityEngine;

public class ObsBox : ObsBase
{
    private Rigidbody _rigidbody;
    protected override void Start()
    {
        base.Start();
        _rigidbody = GetComponentInChildren<Rigidbody>();
    }
}
