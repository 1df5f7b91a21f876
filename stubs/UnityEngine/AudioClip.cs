// Stand-in for UnityEngine.AudioClip: a sound from Resources (.wav), kept by name only.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
