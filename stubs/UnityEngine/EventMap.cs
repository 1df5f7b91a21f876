// Stand-in for the java.util map that the game's Android side hands out for an event's values.
using System.Collections.Generic;

namespace UnityEngine
{
    internal class EventMap : AndroidJavaObject
    {
        private readonly List<string> pairs = new List<string>();

        internal override object Invoke(string methodName, object[] args)
        {
            if (methodName == "put")
            {
                pairs.Add(args[0] + "=" + args[1]);
                return null;
            }
            return base.Invoke(methodName, args);
        }

        public override string ToString()
        {
            return "{" + string.Join(", ", pairs) + "}";
        }
    }
}
