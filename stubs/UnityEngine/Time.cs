// Stand-in for UnityEngine.Time: a fixed step of 0.02 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        public static int frameCount { get; internal set; }

        public static float deltaTime
        {
            get { return 0.02f; }
        }

        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }

        public static double timeAsDouble
        {
            get { return frameCount * 0.02; }
        }
    }
}
