/*
 * Despawns its GameObject through PoolManager `time` seconds after each enable. Disabling stops
 * the pending timer, so a pooled object that is reused starts a fresh countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class AutoDeSpawn : MonoBehaviour
{
    public float time;
    TaskManager.TaskState task;

    void OnEnable()
    {
        task = TaskManager.CreateTask(YieldDeSpawn());
    }
    void OnDisable()
    {
        if (task != null)
        {
            task.Stop();
        }
        task = null;
    }

    System.Collections.IEnumerator YieldDeSpawn()
    {
        yield return new WaitForSeconds(time);
        PoolManager.Despawn(this.gameObject);
        task = null;
    }
}
