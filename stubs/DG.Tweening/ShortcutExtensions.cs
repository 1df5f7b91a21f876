// Stand-in for DOTween's transform shortcuts.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        /// <summary>
        /// Moves to the end value in numJumps arcs of jumpPower height.
        /// </summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            // Returns one Tweener, where DOTween's DOJump returns a Sequence.
            return new Tweener(target, () => target.position, v => target.position = v, endValue, duration, jumpPower, numJumps);
        }
    }
}
