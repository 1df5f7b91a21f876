// Stand-in for DOTween's runner: every live tween is updated once a frame, after LateUpdate.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Step(float dt)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.Update(dt))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
