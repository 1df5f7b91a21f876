// Stand-in for Unity's asynchronous scene load: progress rises over a few frames, then the old
// scene is unloaded and the new one built, and progress reaches 1.
using System;

namespace UnityEngine.SceneManagement
{
    internal class SceneLoad : AsyncOperation
    {
        private readonly Action build;

        internal SceneLoad(Action build)
        {
            this.build = build;
        }

        internal override void Advance()
        {
            if (progress < 0.9f)
            {
                progress += 0.3f;
                return;
            }
            Engine.UnloadScene();
            build();
            Finish();
        }
    }
}
