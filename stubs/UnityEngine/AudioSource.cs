// Stand-in for UnityEngine.AudioSource: prints each play, pause and one-shot as one line.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Each call only prints a line; Unity plays sound.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("[audio] play " + (clip == null ? "" : clip.name) + (loop ? " (loop)" : ""));
        }

        public void Pause()
        {
            Console.WriteLine("[audio] pause " + (clip == null ? "" : clip.name));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("[audio] one-shot " + oneShot.name);
        }
    }
}
