// Stand-in for UnityEngine.LayerMask over a fixed layer table: Default 0, UI 5, Obs 8.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>
        /// Only nine layer slots exist here, while Unity has 32 layers.
        /// </summary>
        private static readonly string[] layers = { "Default", "", "", "", "", "UI", "", "", "Obs" };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layers, layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                int layer = NameToLayer(layerName);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
