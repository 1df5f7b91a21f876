/*
 * Actor component base with an empty FixedUpdate for subclasses to extend.
 */
using UnityEngine;

public class ActorCompent:MonoBase
{
    protected override void FixedUpdate()
    {
        
    }
}
