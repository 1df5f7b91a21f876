// Stand-in for UnityEngine.UI.RawImage.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        public Texture texture;
    }
}
