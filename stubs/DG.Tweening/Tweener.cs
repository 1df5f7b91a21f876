// Stand-in for DOTween's Tweener.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Moves Transform positions only; DOTween's Tweener animates any value.
    /// </summary>
    public class Tweener : Tween
    {
        internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, float jumpPower = 0, int numJumps = 0)
            : base(target, getter, setter, end, duration, jumpPower, numJumps)
        {
        }
    }
}
