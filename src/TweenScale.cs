using UnityEngine;

namespace Tween
{
    /// <summary>
    /// Scales the object from from to to.
    /// </summary>
    public class TweenScale : TweenBase
    {
        public Vector3 from = Vector3.zero;
        public Vector3 to = Vector3.one;

        protected override void OnUpdate(float t)
        {
            transform.localScale = Vector3.Lerp(from, to, t);
        }
    }
}
