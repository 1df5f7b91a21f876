// Stand-in for UnityEngine.AndroidJavaObject: a Java object reached by method name. Here it is the
// game's Android side (see UnityActivity) or an event map that it hands out.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)Invoke(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)GetStaticField(fieldName);
        }

        internal virtual object Invoke(string methodName, object[] args)
        {
            throw new InvalidOperationException("No Java method " + methodName);
        }

        internal virtual object GetStaticField(string fieldName)
        {
            throw new InvalidOperationException("No Java field " + fieldName);
        }

        public void Dispose()
        {
        }
    }
}
