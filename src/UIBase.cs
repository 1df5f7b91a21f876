/*
 * Base for UI views. Awake records the GameObject name, caches the Canvas and runs InitView, which
 * by default indexes every transform of the view by name for GetChildElement. Show(bool) toggles
 * the GameObject, runs the Open or Close hook, and fires a one-time CloseCallBack after closing.
 * OnBtnCloseClick plays the close tween backwards before closing the view through UIManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Tween;

/// <summary>
/// 页面基类
/// </summary>
public class UIBase : MonoBase
{
    protected string viewName;
    Dictionary<string, Transform> objDic = new Dictionary<string, Transform>();
    public string ViewName { get { return viewName; } }
    public Action CloseCallBack;
    [HideInInspector]
    public Canvas Canvas;
    public bool isMaxLayer;
    protected override void Awake()
    {
        // An instantiated view's name carries Unity's "(Clone)" suffix, which is why CloseAll
        // matches names with Contains.
        viewName = gameObject.name;
        Canvas = transform.GetComponent<Canvas>();
        InitView();
    }

    #region 初始化
    protected virtual void InitView()
    {
        CheckObjDic(transform);
    }
    #endregion

    #region Eable生命周期函数
    protected override void OnEnable()
    {
        base.OnEnable();
        OnActive();
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        OnDisActive();
    }

    protected virtual void OnActive()
    {

    }
    protected virtual void OnDisActive()
    {

    }
    #endregion

    #region 显示，关闭界面时执行方法
    protected virtual void Open()
    {
    }
    protected virtual void Close()
    {

    }

    public void Show(bool isShow)
    {
        // The view is activated before Open, so Open can start coroutines. On hide, Close runs
        // after deactivation.
        gameObject.SetActive(isShow);
        if (isShow)
        {
            Open();
        }
        else
        {
            Close();
            if (CloseCallBack != null)
            {
                CloseCallBack();
                // Cleared after the call, so a callback passed to UIManager.Close fires only once.
                CloseCallBack = null;
            }
        }
    }
    #endregion

    #region 常用方法
    protected void CheckObjDic(Transform tran)
    {
        // The walk is depth-first and includes the root. When names repeat, the transform visited
        // last overwrites earlier ones.
        objDic[tran.name] = tran;
        var count = tran.childCount;
        if (count == 0)
            return;
        for (int i = 0; i < count; i++)
        {
            CheckObjDic(tran.GetChild(i));
        }
    }
    protected T GetChildElement<T>(string cName) where T : Component
    {
        // Returns null both when no child has that name and when the named child lacks a T
        // component.
        if (!objDic.ContainsKey(cName))
            return null;
        return objDic[cName].GetComponent<T>();
    }

    protected TweenBase GetTweenByGroup(int group)
    {
        // GetComponentsInChildren skips inactive objects by default; the first tween in the
        // requested group is returned.
        var tweens = transform.GetComponentsInChildren<TweenBase>();
        foreach (var tween in tweens)
        {
            if (tween.TriggerGroup == group)
                return tween;
        }
        return null;
    }

    protected void OnBtnCloseClick<T>() where T : UIBase
    {
        // The view closes only when the reversed tween finishes and calls back.
        GetTweenByGroup(GameConfig.CloseTweenGroupIndex).PlayBackwards(OnCloseTweenEvent<T>);
    }

    private void OnCloseTweenEvent<T>() where T : UIBase
    {
        UIManager.getInstance.Close<T>();
    }

    #endregion
}
