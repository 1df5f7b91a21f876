// Stand-in for UnityEngine.Animator: keeps its parameters, the state last played and its speed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        private readonly HashSet<int> triggers = new HashSet<int>();
        private string state = "";

        public float speed = 1;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        public void SetTrigger(string name)
        {
            triggers.Add(StringToHash(name));
        }

        public void SetBool(string name, bool value)
        {
            parameters[StringToHash(name)] = value;
        }

        public void SetFloat(int id, float value)
        {
            parameters[id] = value;
        }

        public void Play(string stateName)
        {
            // Play only stores the name here, where Unity moves the animator into that state; no
            // state machine runs.
            state = stateName;
        }
    }
}
