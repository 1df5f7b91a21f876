/*
 * Keeps one instance per UIBase type, keyed by the type's name, and stacks their canvases by
 * sorting order. Open reuses or loads the view, assigns an order and calls Show(true). Close hides
 * the view and stores an optional callback to run after closing. LoadView instantiates the prefab
 * from ResourcesManager, parents it under the UI root or a given parent, and records it for
 * lookups, ordering and CloseAll. SetUIRoot and SetUICamera supply the parent and camera that
 * LoadView uses.
 */
using System;

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理
/// </summary>
public class UIManager : SingleBase<UIManager>
{
    private Transform uiRoot;
    private Camera uiCamera;
    public Transform UIRoot { get { return uiRoot; } }
    public Camera UiCamera { get { return uiCamera; } }

    private Dictionary<string, UIBase> dicView = new Dictionary<string, UIBase>();
    private List<UIBase> listView = new List<UIBase>();

    public void SetUIRoot(Transform root)
    {
        uiRoot = root;
    }
    public void SetUICamera(Camera camera)
    {
        uiCamera = camera;
    }

    public T Open<T>() where T : UIBase
    {
        var view = GetView<T>();
        if (view == null)
        {
            view = LoadView<T>();
        }
        if (view.Canvas != null)
        {
            if (view.isMaxLayer)
            {
                // Views flagged isMaxLayer are pinned at 9999 instead of joining the stack.
                view.Canvas.sortingOrder = 9999;
            }
            else
            {
                UIBase uiview = null;
                var max = GetMaxOrder(out uiview);
                // A different type goes 50 above the highest active order. For example, with
                // active views at 50 and 100, a new type gets 150.
                if (uiview == null || uiview.GetType() != view.GetType())
                {
                    view.Canvas.sortingOrder = max + 50;
                }
                else
                {
                    // Reopening the type already on top keeps its order instead of climbing
                    // another 50.
                    view.Canvas.sortingOrder = max;
                }
            }
        }
        view.Show(true);
        return view;
    }
    public void Close<T>(Action CallBack = null) where T : UIBase
    {
        var view = GetView<T>();
        // A type that was never loaded is ignored, and the callback is dropped.
        if (view == null)
            return;
        view.CloseCallBack = CallBack;
        view.Show(false);
    }

    public T GetView<T>() where T : UIBase
    {
        // The key is the full type name, so each concrete class is looked up separately from its
        // base class.
        string keyStr = typeof(T).ToString();
        if (dicView.ContainsKey(keyStr))
            return dicView[keyStr] as T;
        return null;
    }

    public T LoadView<T>(Transform parent = null) where T : UIBase
    {
        string keyStr = typeof(T).ToString();
        T view = null;
        try
        {
            view = GameObject.Instantiate(ResourcesManager.GetView<T>());
        }
        catch
        {
            // Any instantiate failure is rethrown as a new exception naming the view type; the
            // original exception is not kept.
            throw new Exception("找不到资源文件错误！！！资源名：" + typeof(T).ToString());
        }
        if (view.Canvas != null)
        {
            view.Canvas.worldCamera = UiCamera;
        }
        if (parent == null)
        {
            view.transform.SetParent(UIRoot);
        }
        else
        {
            view.transform.SetParent(parent);
        }
        // Scale and position are reset after parenting, because SetParent keeps the world position
        // by default.
        view.transform.localScale = Vector3.one;
        view.transform.localPosition = Vector3.zero;
        // The dictionary keeps only the newest view of a type, but the list keeps appending. A
        // type loaded twice stays twice in the list for sorting and CloseAll.
        dicView[keyStr] = view;
        listView.Add(view);
        return view;
    }

    private int GetMaxOrder(out UIBase view)
    {
        // Only active views with a Canvas count. Strict "greater than" means a tie keeps the
        // earlier-listed view as the top one.
        int max = baseOrder;
        view = null;
        for (int i = 0; i < listView.Count; i++)
        {
            if (listView[i].Canvas != null)
            {
                if (listView[i].gameObject.activeSelf)
                {
                    if (listView[i].Canvas.sortingOrder > max)
                    {
                        max = listView[i].Canvas.sortingOrder;
                        view = listView[i];
                    }
                }
            }
        }
        return max;
    }

    private int baseOrder;


    /// <summary>
    /// 关闭所有界面
    /// </summary>
    /// <param name="views"></param>
    public void CloseAll(params string[] views)
    {
        // A view is kept when its name contains any given string. With no strings, every view is
        // hidden, and already hidden ones still run Close again.
        for (int i = 0; i < listView.Count; i++)
        {
            bool isClose = true;
            for (int j = 0; j < views.Length; j++)
            {
                if (listView[i].ViewName.Contains(views[j]))
                {
                    isClose = false;
                    break;
                }
            }
            if (isClose)
            {
                listView[i].Show(false);
            }
        }
    }
}
