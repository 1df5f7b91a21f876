/*
 * Drives a loading bar that eases toward a target value and fires a one-shot callback at the end.
 * Init or OnReset sets the end point and callback, and a reset starts the coroutine that animates
 * the bar. SetProgress only moves the target that the bar chases. Close stops the coroutine and
 * drops the callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadSceneUI : UIBase
{
    private Image picSlider;
    private Text lblSlider;

    protected override void InitView()
    {
        base.InitView();
        picSlider = GetChildElement<Image>("picSlider");
        lblSlider = GetChildElement<Text>("lblSlider");
    }
    protected override void Open()
    {
        base.Open();
    }

    /// <summary>
    /// Without a reset no coroutine runs, so the bar does not move until Init is called with
    /// isReset true or OnReset is called.
    /// </summary>
    private TaskManager.TaskState loadTask = null;
    /// <summary>
    /// nowProgress is the value drawn, allProgress is the target from SetProgress, and Proportion
    /// is the value at which loading counts as finished.
    /// </summary>
    private float nowProgress = 0.0f;
    private float allProgress = 0.0f;
    private float Proportion = 0;
    private System.Action onCompleteEvent = null;
    /// <summary>
    /// The reset happens before the new values are stored, because OnReset would otherwise clear
    /// the callback and Proportion just set.
    /// </summary>
    public void Init(float Proportion, System.Action onCompleteEvent = null, bool isReset = false)
    {
        if (isReset) {
            OnReset();
        }
        this.Proportion = Proportion;
        this.onCompleteEvent = onCompleteEvent;
    }

    public void OnReset()
    {
        onCompleteEvent = null;
        nowProgress = 0.0f;
        allProgress = 0.0f;
        Proportion = 0.0f;
        // A new task is created on every reset, and the one before it is stopped.
        if (loadTask != null) {
            loadTask.Stop();
        }
        loadTask = TaskManager.CreateTask(YieldLoad(), true);
    }

    public void SetProgress(float p)
    {
        allProgress = p;
    }

    System.Collections.IEnumerator YieldLoad()
    {
        yield return null;
        while (true) {
        // The bar advances 2 units per second and never passes the target. For example, going from
        // 0 to a target of 0.5 takes about 0.25 seconds.
        nowProgress += Time.deltaTime*2;
            if (nowProgress > allProgress) {
                nowProgress = allProgress;
            }
            RefreshProgress(nowProgress);
        // The callback runs once when the target is reached; it is cleared before it runs.
        if (allProgress >= Proportion && nowProgress >= allProgress) {
            // The bar is snapped to the end value. Later frames keep running, but the callback is
            // already null, so it does not fire again.
            nowProgress = Proportion;
            if (onCompleteEvent != null) {
                System.Action completeEvent = onCompleteEvent;
                onCompleteEvent = null;
                completeEvent();
            }
        }
            yield return null;
        }
    }

    private void RefreshProgress(float p)
    {
        picSlider.fillAmount = p;
        // The percentage is truncated, not rounded, so 0.456 shows as (45%).
        lblSlider.text = string.Format("({0}%)", (int)(p * 100));

    }
    protected override void Close()
    {
        base.Close();
        onCompleteEvent = null;
        if (loadTask != null) {
            loadTask.Stop();
        }
    }
}
