// Stand-in for UnityEngine.Sprite: an image from Resources (.png), kept by name only.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
