// Stand-in for UnityEngine.Canvas: the sorting order of a view.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
        public Camera worldCamera;
    }
}
