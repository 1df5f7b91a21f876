/*
 * Keeps this object at Target's position plus posOff, set in LateUpdate so it runs after every
 * Update of the frame.
 */
using UnityEngine;
using LoopCoreTools;
public class CameraFollow : MonoBase
{
    public Transform Target;

    public Vector3 posOff;

    protected override void LateUpdate()
    {
        base.LateUpdate();
        transform.position = posOff + Target.position;
    }
}
