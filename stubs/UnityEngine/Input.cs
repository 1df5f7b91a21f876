// Stand-in for UnityEngine.Input: one finger, fed by the start; the mouse position follows it.
namespace UnityEngine
{
    public static class Input
    {
        private static bool down;
        private static Touch touch;

        public static int touchCount
        {
            get { return down ? 1 : 0; }
        }

        public static Vector3 mousePosition { get; private set; }

        public static Touch GetTouch(int index)
        {
            // The index is ignored and the one touch is returned for any value, while Unity
            // returns the touch at that index.
            return touch;
        }

        public static void TouchDown(Vector2 position)
        {
            down = true;
            touch.phase = TouchPhase.Began;
            touch.position = position;
            mousePosition = position;
        }

        public static void TouchMove(Vector2 position)
        {
            if (!down)
            {
                return;
            }
            if (touch.phase != TouchPhase.Began)
            {
                touch.phase = TouchPhase.Moved;
            }
            touch.position = position;
            mousePosition = position;
        }

        public static void TouchUp()
        {
            if (down)
            {
                touch.phase = TouchPhase.Ended;
            }
        }

        internal static void EndFrame()
        {
            if (touch.phase == TouchPhase.Ended)
            {
                down = false;
            }
            else if (down)
            {
                touch.phase = TouchPhase.Stationary;
            }
        }
    }
}
