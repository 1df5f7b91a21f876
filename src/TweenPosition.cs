using UnityEngine;

namespace Tween
{
    /// <summary>
    /// Moves the object in its parent's space from from to to.
    /// </summary>
    public class TweenPosition : TweenBase
    {
        public Vector3 from;
        public Vector3 to;

        protected override void OnUpdate(float t)
        {
            transform.localPosition = Vector3.Lerp(from, to, t);
        }
    }
}
