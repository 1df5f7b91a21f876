// Stand-in for UnityEngine.ParticleSystem: its Renderer sits beside it on the same object.
namespace UnityEngine
{
    [RequireComponent(typeof(Renderer))]
    public class ParticleSystem : Component
    {
    }
}
