// Stand-in for UnityEngine.AndroidJavaClass: com.unity3d.player.UnityPlayer, whose currentActivity
// is the game's Android side.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        internal override object GetStaticField(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return new UnityActivity();
            }
            // Any other static field throws here; Unity reads it through JNI.
            throw new InvalidOperationException("No Java field " + className + "." + fieldName);
        }
    }
}
