// The stand-in's side of the Unity player, for the start (host/): it registers the scenes, runs
// frames and sends the application messages.
using System;

namespace UnityEngine
{
    public static class Player
    {
        public static void RegisterScene(int buildIndex, Action build)
        {
            SceneManagement.SceneManager.builders[buildIndex] = build;
        }

        public static void RunFrame()
        {
            Engine.RunFrame();
        }

        /// <summary>
        /// Sends a message such as OnApplicationPause or OnApplicationQuit to every live script.
        /// </summary>
        public static void SendToAll(string message, params object[] args)
        {
            Engine.SendToAll(message, args);
        }
    }
}
