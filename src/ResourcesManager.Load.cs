using UnityEngine;

/// <summary>
/// Synchronous loading through the shared cache.
/// </summary>
public partial class ResourcesManager : SingleBase<ResourcesManager>
{
    /// <summary>
    /// Loads Resources path + name + suffix once and returns the cached asset after that; a missing
    /// asset gives null and is not cached.
    /// </summary>
    public static T Load<T>(string name, string path, string suffix = "") where T : UnityEngine.Object
    {
        string key = path + name + suffix;
        if (dicResources.ContainsKey(key))
        {
            return LoadFormList<T>(key);
        }
        T asset = Resources.Load<T>(key);
        if (asset != null)
        {
            dicResources[key] = asset;
        }
        return asset;
    }

    private static T LoadFormList<T>(string key) where T : UnityEngine.Object
    {
        return dicResources[key] as T;
    }
}
