/*
 * Pools component instances by name: listPool holds idle ones and listQueue holds those in use.
 * Spawn reuses the oldest idle instance, or loads and instantiates a new one through
 * ResourcesManager and tags it with a PoolItem, then places and activates it. Despawn moves it
 * back to the idle list, parents it under PoolItemRoot and deactivates it. All pooled objects hang
 * under one root that survives scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    #region 池节点
    private static Dictionary<string, List<PoolItem>> listPool =
        new Dictionary<string, List<PoolItem>>();

    private static Dictionary<string, List<PoolItem>> listQueue =
        new Dictionary<string, List<PoolItem>>();

    /// <summary>
    /// 获取池管理的父节点
    /// </summary>
    public static GameObject PoolManagerRoot
    {
        get
        {
            // The check uses Unity's null, so a root that was destroyed is recreated on its next
            // access.
            if (poolManagerRoot == null)
            {
                poolManagerRoot = new GameObject("PoolManagerRoot");
                GameObject.DontDestroyOnLoad(poolManagerRoot);
            }
            return poolManagerRoot;
        }
    }

    /// <summary>
    /// 获取池对象的队列父节点
    /// </summary>
    static GameObject PoolItemRoot
    {
        get
        {
            if (poolItemRoot == null)
            {
                poolItemRoot = new GameObject("PoolItemRoot");
                poolItemRoot.transform.SetParent(PoolManagerRoot.transform);
            }
            return poolItemRoot;
        }
    }

    /// <summary>
    /// 获取正在使用中的对象父节点
    /// </summary>
    static GameObject QueueItemRoot
    {
        get
        {
            if (queueItemRoot == null)
            {
                queueItemRoot = new GameObject("QueueItemRoot");
                queueItemRoot.transform.SetParent(PoolManagerRoot.transform);
            }
            return queueItemRoot;
        }
    }

    private static GameObject poolManagerRoot;
    private static GameObject poolItemRoot;
    private static GameObject queueItemRoot;
    #endregion

    /// <summary>
    /// 从对象池中生成对象（如果池中没有，生成临时对象）
    /// </summary>
    /// <typeparam name="T">生成对象的类型</typeparam>
    /// <param name="name">名称</param>
    /// <param name="path">资源路径</param>
    /// <param name="position">位置</param>
    /// <param name="parent">父节点</param>
    /// <returns></returns>
    public static T Spawn<T>(string name, string path
        , Vector3 position, Transform parent = null)
        where T : Component
    {
        T t = null;

        PoolItem poolItem = null;

        // Both lists are created on the first use of a name, so Despawn finds them for any object
        // that Spawn produced.
        if (!listPool.ContainsKey(name) || listPool[name] == null)
        {
            listPool[name] = new List<PoolItem>();
        }

        if (!listQueue.ContainsKey(name) || listQueue[name] == null)
        {
            listQueue[name] = new List<PoolItem>();
        }

        // Idle instances are taken from the front, and Despawn appends to the back, so they come
        // out in the order they were returned.
        if (listPool[name].Count > 0)
        {
            t = listPool[name][0].GetComponent<T>();
            listPool[name].RemoveAt(0);
            poolItem = t.GetComponent<PoolItem>();
            listQueue[name].Add(poolItem);
        }
        else
        {
            // Any failure to load or instantiate is rethrown as a new exception carrying only the
            // name, and the original exception is not attached.
            try
            {
                t = GameObject.Instantiate<T>(ResourcesManager.Load<T>(name, path));
            }
            catch
            {
                throw new System.Exception("对象池加载不到资源"+name);
            }
            poolItem = t.gameObject.AddComponent<PoolItem>();
            listQueue[name].Add(poolItem);
        }

        if (poolItem != null)
        {
            poolItem.key = name;
        }

        if (t != null)
        {
            if (parent == null)
            {
                // Without a parent the instance sits under QueueItemRoot; the position is in world
                // space and the scale is reset to one.
                parent = QueueItemRoot.transform;
            }
            t.transform.SetParent(parent);
            t.transform.position = position;
            t.transform.localScale = Vector3.one;
        }

        t.gameObject.SetActive(true);

        return t;
    }

    /// <summary>
    /// 将对象放入池中
    /// </summary>
    /// <param name="item"></param>
    public static void Despawn(GameObject item)
    {
        PoolItem poolItem = item.GetComponent<PoolItem>();

        // Objects without a PoolItem are left untouched, still active and under the same parent.
        if (poolItem != null)
        {
            poolItem.transform.SetParent(PoolItemRoot.transform);
            listQueue[poolItem.key].Remove(poolItem);
            listPool[poolItem.key].Add(poolItem);
            poolItem.gameObject.SetActive(false);
        }
    }
}
