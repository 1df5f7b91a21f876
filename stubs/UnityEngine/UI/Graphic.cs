// Stand-in for UnityEngine.UI.Graphic: the base of the drawn UI elements.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }
}
