// Stand-in for UnityEngine.Handheld: the device's vibration is one printed line.
using System;

namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("[device] vibrate");
        }
    }
}
