// Stand-in for the game's Android activity (its ad and analytics side). unityShowAd answers a frame
// later by sending "position|1" (not watched) to the named object's method; unityIsEnabledAd
// answers false; unityLogEvent prints "[sdk] key value". Only a test's own call sets AdWatched or
// AdEnabled.
using System;

namespace UnityEngine
{
    public class UnityActivity : AndroidJavaObject
    {
        public static bool AdWatched { get; set; }

        public static bool AdEnabled { get; set; }

        internal override object Invoke(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "unityShowAd":
                    string position = (string)args[0];
                    string objectName = (string)args[1];
                    string method = (string)args[2];
                    string answer = position + "|" + (AdWatched ? "0" : "1");
                    Engine.RunNextFrame(() =>
                    {
                        GameObject go = GameObject.Find(objectName);
                        if (go != null)
                        {
                            Engine.SendToObject(go, method, answer);
                        }
                    });
                    return null;
                case "unityIsEnabledAd":
                    return AdEnabled;
                case "unityLogEvent":
                    Console.WriteLine("[sdk] " + args[0] + " " + args[1]);
                    return null;
                case "unityLogEventMap":
                    return new EventMap();
            }
            return base.Invoke(methodName, args);
        }
    }
}
