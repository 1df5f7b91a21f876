// Stand-in for DOTween's Tween: moves a transform from where it is when the tween starts to its end
// value, optionally in jumps, over a duration (or at a speed when speed-based).
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only ease, speed-based mode and OnComplete are kept; DOTween's tweens also have loops,
    /// delays, pausing and Kill, which this stub lacks.
    /// </summary>
    public class Tween
    {
        private readonly Transform target;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3 end;
        private readonly float jumpPower;
        private readonly int numJumps;
        private Vector3 start;
        private bool started;
        private float elapsed;
        internal float duration;
        internal bool speedBased;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;

        internal Tween(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, float jumpPower = 0, int numJumps = 0)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            this.jumpPower = jumpPower;
            this.numJumps = numJumps;
            DOTween.tweens.Add(this);
        }

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InBack:
                    const float c1 = 1.70158f;
                    return (c1 + 1) * t * t * t - c1 * t * t;
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }

        /// <summary>
        /// Returns false once the tween has completed or its target is gone.
        /// </summary>
        internal bool Update(float dt)
        {
            if (target == null)
            {
                return false;
            }
            if (!started)
            {
                started = true;
                start = getter();
                if (speedBased)
                {
                    float distance = (end - start).magnitude;
                    duration = duration <= 0 ? 0 : distance / duration;
                }
            }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            Vector3 value = start + (end - start) * Eased(t);
            if (numJumps > 0)
            {
                float f = t * numJumps % 1;
                value.y += 4 * jumpPower * f * (1 - f);
            }
            if (t >= 1)
            {
                setter(end);
                if (onComplete != null)
                {
                    onComplete();
                }
                return false;
            }
            setter(value);
            return true;
        }
    }
}
