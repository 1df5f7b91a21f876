/*
 * Base for obstacles spawned from pools. Init places an enemy obstacle at a position facing
 * backward and cancels any pending removal. OnDes schedules a single despawn after a delay and
 * ignores further calls while one is pending. It listens for state changes only while enabled,
 * drops a pending despawn when the game ends, and clears isInit on disable so the next use is
 * initialized again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class ObsBase : MonoBase
{
    TaskManager.TaskState desTask;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="isEnemy">是否敌人</param>
    public bool isInit = false;
    public virtual void Init(Vector3 pos=default,bool isEnemy = false)
    {
        if (isEnemy)
        {
            // A 180-degree turn about Y makes an enemy face the opposite way from the prefab's
            // default.
            transform.eulerAngles = new Vector3(0, 180, 0);
            transform.position = pos;
        }
        if(desTask != null)
        {
            desTask.Stop();
        }
        desTask = null;
        isInit = true;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        EventManager.Add(EventNames.OnGameStateChange, OnGameStateChange);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        isInit = false;
        EventManager.Remove(EventNames.OnGameStateChange, OnGameStateChange);
    }   

    public virtual void OnDes(float time = 2f)
    {
        if (desTask != null) return;
        desTask = TaskManager.CreateTask(OnYieldDes(time));
    }

    protected virtual IEnumerator OnYieldDes(float time = 2f)
    {
        yield return new WaitForSeconds(time);
        PoolManager.Despawn(gameObject);
        // Clearing the task after the despawn lets a reused instance schedule a new removal.
        desTask = null;
    }

    public virtual void OnBulletTrigger(Bullet bullet)
    {

    }

    public virtual void OnWallTrigger()
    {
        OnDes();
    }

    public virtual void OnGameStateChange(object v)
    {
        if (GameManager.Instance.GameState == GameState.End)
        {
            if(desTask != null)
            {
                desTask.Stop();
            }
            desTask = null;
        }
    }

    /// <summary>
    /// 游戏开始
    /// </summary>
    public virtual void OnGameStart()
    {

    }

    protected override void OnDestroy()
    {
        if(desTask != null)
        {
            desTask.Stop();
        }
        base.OnDestroy();
    }
}
