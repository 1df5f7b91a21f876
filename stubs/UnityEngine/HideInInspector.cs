// Stand-in for UnityEngine.HideInInspector (an inspector hint).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
