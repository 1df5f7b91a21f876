/*
 * Singleton that loads buff templates from a text asset, keyed by template id, and creates,
 * attaches and removes buff instances on actors. ReadBuffTemp must complete before AddBuff or
 * GetBuffTemp can find a template, and GetBuffTemp returns null for an unknown id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuffManager : SingleBase<BuffManager>
{
    private Dictionary<int, BuffTemp> dicTemp = new Dictionary<int, BuffTemp>();

    public void ReadBuffTemp(Action<float> progressCallBack)
    {
        ResourcesManager.getInstance.LoadAsync<TextAsset>(GameConfig.BuffDataTemp, GameConfig.DataModulePath, progressCallBack,ReadBuffTempComplete);
    }

    private void ReadBuffTempComplete(TextAsset data)
    {
        if (data != null)
        {
            // Records are separated by '|' and each is parsed by BuffTemp. Empty pieces, such as
            // one after a trailing separator, are skipped, and a later record with the same id
            // replaces an earlier one.
            string[] strData = data.text.Split('|');
            for (int i = 0; i < strData.Length; i++)
            {
                if (!string.IsNullOrEmpty(strData[i]))
                {
                    BuffTemp temp = new BuffTemp(strData[i]);
                    dicTemp[temp.tempID] = temp;
                }
            }
        }
    }

    public void AddBuff(ActorBuff actorBuff,int tempID)
    {
        BuffData buffData = new BuffData(actorBuff, tempID);
        actorBuff.AddBuff(buffData);
    }

    public void AddBuff(ActorBuff actorBuff, BuffType type)
    {
        // Adds the first template found with the given type; if none has it, nothing is added.
        foreach (var item in dicTemp)
        {
            if (item.Value.buffType == type)
            {
                AddBuff(actorBuff, item.Key);
                break;
            }
        }
    }

    public void RemoveBuff(ActorBuff actorBuff,long buffId )
    {
        actorBuff.RemoveBuff(buffId);
    }

    public BuffTemp GetBuffTemp(int tempID)
    {
        if (dicTemp.ContainsKey(tempID)) return dicTemp[tempID];
        else return null;
    }

    private long lastBuffDataId;

    public long CreateBuffDataId()
    {
        DateTime dateTime = System.DateTime.UtcNow;
        lastBuffDataId = Math.Max(lastBuffDataId + 1, dateTime.Ticks);
        return lastBuffDataId;
    }
}
