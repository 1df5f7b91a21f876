// Stand-in for UnityEngine.Texture: an image from Resources (.png), kept by name only.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
