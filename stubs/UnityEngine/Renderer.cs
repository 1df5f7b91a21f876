// Stand-in for UnityEngine.Renderer: a sorting order and a material; reading material gives the
// renderer its own copy, as in Unity.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material instance;

        public int sortingOrder;
        public Material sharedMaterial;

        public Material material
        {
            get
            {
                if (instance == null)
                {
                    instance = sharedMaterial == null ? new Material("Default-Material") : new Material(sharedMaterial);
                    sharedMaterial = instance;
                }
                return instance;
            }
        }
    }
}
