// Stand-in for UnityEngine.Font, kept by name only.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }
    }
}
