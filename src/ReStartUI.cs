/*
 * Runs a five-second countdown panel. Restart closes it with no state change. Quit, or the
 * countdown reaching zero, closes it and moves the game to the End state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReStartUI : UIBase
{

    /// <summary>
    /// One WaitForSeconds instance is reused for every tick of the countdown.
    /// </summary>
    private WaitForSeconds _waitForSeconds = new WaitForSeconds(1);
    private Button btnReStart;
    private Button btnQuit;

    private Text lblTime;
    private TaskManager.TaskState task;
    private float closeTime = 0;
    protected override void InitView()
    {
        base.InitView();
        btnReStart = GetChildElement<Button>("btnReStart").SetBtnFunc(OnBtnReStartClick);
        btnQuit = GetChildElement<Button>("btnQuit").SetBtnFunc(OnBtnQuitClick);
        lblTime = GetChildElement<Text>("lblTime");
    }

    protected override void Open()
    {
        base.Open();
        // The counter resets to 5 on each open, and a new countdown task starts.
        closeTime = 5;
        lblTime.text =closeTime.ToString();
        task = TaskManager.CreateTask(YieldClose(),true);
    }

    private void OnBtnReStartClick()
    {
        // The countdown is stopped before closing, so it cannot later switch the game to End.
        task.Stop();
        task= null;
        UIManager.getInstance.Close<ReStartUI>();
    }

    private void OnBtnQuitClick()
    {

        task.Stop();
        task = null;
        UIManager.getInstance.Close<ReStartUI>();
        GameManager.Instance.ChangeState(GameState.End);
    }

    protected override void Close()
    {
        base.Close();

    }

    IEnumerator YieldClose()
    {
        // The label drops by one each second, reaching 0 after five seconds.
        while(closeTime > 0) {
            yield return _waitForSeconds;
            closeTime--;
            lblTime.text = closeTime.ToString();
        }
        // The handle is cleared because the coroutine is already ending, so nothing needs to stop
        // it.
        task = null;
        UIManager.getInstance.Close<ReStartUI>();
        GameManager.Instance.ChangeState(GameState.End);
    }
}
