/*
 * Keeps the actor's list of buffs and lets each one act on every physics step. AddBuff skips a
 * buff whose template ID is already listed. Otherwise it removes the buffs that the new template
 * names as covered, then appends the new buff. RemoveBuff deletes by instance Id, and FixedUpdate
 * calls TriggerBuff.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色的buff列表
/// </summary>
public class ActorBuff : ActorCompent
{
    List<BuffData> listBuff = new List<BuffData>();

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        TriggerBuff();
    }

    /// <summary>
    /// 添加buff
    /// </summary>
    /// <param name="buffData"></param>
    public void AddBuff(BuffData buffData)
    {
        // With an empty list there is nothing to compare or cover, so the buff goes straight to
        // the Add below.
        if (listBuff.Count > 0)
        {
            for (int i = 0; i < listBuff.Count; i++)
            {
                if (listBuff[i].BuffTemp.tempID == buffData.BuffTemp.tempID)
                {
                    return;
                }
            }
            #region 覆盖之前的一些buff
            if (buffData.BuffTemp.listCoverBuff.Count > 0)
            {
                for (int i = 0; i < buffData.BuffTemp.listCoverBuff.Count; i++)
                {
                    // Walks backwards so that RemoveAt does not skip the element after a removed
                    // one. Every listed buff with the covered template ID is removed, not only the
                    // first.
                    for (int j = listBuff.Count - 1; j >= 0; j--)
                    {
                        if (listBuff[j].BuffTemp.tempID == buffData.BuffTemp.listCoverBuff[i])
                        {
                            listBuff.RemoveAt(j);
                        }
                    }
                }
            }
            #endregion
        }
        listBuff.Add(buffData);
    }

    /// <summary>
    /// 移除buff
    /// </summary>
    /// <param name="buffID"></param>
    public void RemoveBuff(long buffID)
    {
        // Removes only the first buff whose instance Id matches; an unknown Id leaves the list
        // unchanged.
        for (int i = 0; i < listBuff.Count; i++)
        {
            if (listBuff[i].Id == buffID)
            {
                listBuff.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// 检测buff触发事件
    /// </summary>
    void TriggerBuff()
    {
        if (listBuff.Count > 0)
        {
            // Walks backwards, so a buff that ends and removes itself does not skip the next one.
            for (int i = listBuff.Count - 1; i >= 0; i--)
            {
                listBuff[i].OnTrigger();
            }
        }
    }
}
