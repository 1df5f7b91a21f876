/*
 * Resource loading helpers for paths under Resources. The shortcuts pick a folder prefix from
 * GameConfig and call Load with a name, UI views are loaded by their type's name, and LoadAsync
 * runs a coroutine that reports progress and hands over the loaded asset. The async path first
 * checks dicResources by full path and, on a hit, answers through LoadFormList without loading
 * anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ResourcesManager : SingleBase<ResourcesManager>
{
    private static Dictionary<string, Object> dicResources = new Dictionary<string, Object>();


    #region 一些快捷方式
    public static Sprite GetSprite(string name, bool isUI = true)
    {
        string path = "";
        if (isUI)
        {
            path = GameConfig.UIImagePath;
        }
        else
        {
            path = GameConfig.ImagePath;
        }
        return Load<Sprite>(name, path);
    }
    public static Sprite GetNationalFlag(string name)
    {
        return Load<Sprite>(name, GameConfig.NationalFlagPath);
    }

    /// <summary>
    /// 加载UI界面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="isView">是否界面，否就是item项</param>
    /// <returns></returns>
    public static T GetView<T>(bool isView = true) where T : UIBase
    {
        string ViewPath = string.Empty;
        // Views and item prefabs live in different folders, and the prefab must be named exactly
        // as the type's ToString, which is its namespace-qualified name.
        if (isView)
        {
            ViewPath = GameConfig.UIViewPath;
        }
        else
        {
            ViewPath = GameConfig.UIItemPath;
        }

        return Load<T>(typeof(T).ToString(), ViewPath);
    }

    public static AudioClip GetAudioClip(string name)
    {
        return Load<AudioClip>(name, GameConfig.SoundPath);
    }

    public static Font GetFont(string name)
    {
        return Load<Font>(name, GameConfig.FontPath);
    }
    #endregion



    public static T Instantiate<T>(string name, string path) where T : UnityEngine.Component
    {
        return GameObject.Instantiate<T>(Load<T>(name, path));
    }
    /// <summary>
    /// 异步获取资源
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <param name="callBack"></param>
    public void LoadAsync<T>(string name, string path, System.Action<float> progressCallBack = null, System.Action<T> completeCallBack = null) where T : UnityEngine.Object
    {
        // Path and name are joined with no separator, so path must end in a slash.
        string place = string.Format("{0}{1}", path, name);

        TaskManager.CreateTask(YieldLoadAsync<T>(
            place, progressCallBack, completeCallBack));
    }

    private IEnumerator YieldLoadAsync<T>(string path, System.Action<float> progressCallBack = null, System.Action<T> completeCallBack = null) where T : UnityEngine.Object
    {
        if (dicResources.ContainsKey(path))
        {
            if (completeCallBack != null)
            {
                completeCallBack(LoadFormList<T>(path));
            }
        }
        else
        {
            ResourceRequest request = Resources.LoadAsync<T>(path);
            // Progress is reported once per frame while loading. No value is reported after
            // isDone, and the cached branch reports none at all.
            while (!request.isDone)
            {
                if (progressCallBack != null)
                {
                    progressCallBack(request.progress);
                }
                yield return null;
            }
            if (completeCallBack != null)
            {
                // request.asset as T is null when nothing exists at the path or the asset is of
                // another type, and the callback still runs with that null.
                completeCallBack(request.asset as T);
            }
        }
    }
}
