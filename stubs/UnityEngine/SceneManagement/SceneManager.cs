// Stand-in for UnityEngine.SceneManagement.SceneManager: a scene is built by the builder that the
// start registered for its build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return new SceneLoad(builders[sceneBuildIndex]);
        }
    }
}
