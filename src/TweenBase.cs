using UnityEngine;

namespace Tween
{
    /// <summary>
    /// Plays forward from 0 to 1 over duration seconds each time it is enabled, and back to 0 on
    /// PlayBackwards. Tweens sharing a TriggerGroup are found and played together.
    /// </summary>
    public abstract class TweenBase : MonoBehaviour
    {
        public int TriggerGroup;
        public float duration = 0.3f;

        private float factor;
        /// <summary>
        /// 1 forward, -1 backwards, 0 stopped.
        /// </summary>
        private int direction;
        private System.Action onFinished;

        private void OnEnable()
        {
            factor = 0;
            direction = 1;
            onFinished = null;
            OnUpdate(factor);
        }

        private void Update()
        {
            if (direction == 0)
            {
                return;
            }
            factor += direction * Time.deltaTime / duration;
            if (factor >= 1)
            {
                factor = 1;
                direction = 0;
                OnUpdate(factor);
            }
            else if (factor <= 0)
            {
                factor = 0;
                direction = 0;
                OnUpdate(factor);
                System.Action callBack = onFinished;
                onFinished = null;
                callBack();
            }
            else
            {
                OnUpdate(factor);
            }
        }

        /// <summary>
        /// Plays from the current point back to 0, then calls onFinished.
        /// </summary>
        public void PlayBackwards(System.Action onFinished)
        {
            this.onFinished = onFinished;
            direction = -1;
        }

        /// <summary>
        /// Applies the tween at t, from 0 (start) to 1 (end).
        /// </summary>
        protected abstract void OnUpdate(float t);
    }
}
