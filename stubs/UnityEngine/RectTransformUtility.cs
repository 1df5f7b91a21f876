// Stand-in for UnityEngine.RectTransformUtility: the UI spans the screen with its origin at the
// screen's centre.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 origin = rect.position;
            localPoint = new Vector2(screenPoint.x - Camera.ScreenWidth * 0.5f - origin.x, screenPoint.y - Camera.ScreenHeight * 0.5f - origin.y);
            return true;
        }
    }
}
