// Stand-in for UnityEngine.Events.UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        /// <summary>
        /// Only code-added listeners; none come from the inspector.
        /// </summary>
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}
