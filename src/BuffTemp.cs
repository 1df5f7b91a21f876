/*
 * Describes one buff template and converts it to and from a comma-separated record. The record
 * holds id, name, type and execution type as integers, then the mutually exclusive buff ids joined
 * by '-', then delay, duration, interval and value. SetData fills the fields from such a record,
 * and GetData writes the same field order back and also logs the text. The copy constructor
 * duplicates every field and gives the new template its own cover list.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class BuffTemp
{
    public int tempID;
    public string buffName;

    /// <summary>
    /// buff类型
    /// </summary>
    public BuffType buffType;
    /// <summary>
    /// buff执行方式
    /// </summary>
    public BuffExecuteType buffExecuteType;
    /// <summary>
    /// 互斥Buff
    /// </summary>
    public List<int> listCoverBuff = new List<int>();
    /// <summary>
    /// 延迟作用
    /// </summary>
    public float delay;
    /// <summary>
    /// 持续时间
    /// 当BuffExecuteType = Duration 时使用
    /// </summary>
    public float duration;
    /// <summary>
    /// 间隔时间
    /// 当BuffExecuteType = Loop 时使用
    /// </summary>
    public float interval;

    /// <summary>
    /// 效果数值
    /// </summary>
    public float buffValue;

    public BuffTemp() { }

    public BuffTemp(string data)
    {
        SetData(data);
    }

    public BuffTemp(BuffTemp buffTemp)
    {
        this.tempID = buffTemp.tempID;
        this.buffName = buffTemp.buffName;
        this.buffType = buffTemp.buffType;
        this.buffExecuteType = buffTemp.buffExecuteType;
        this.listCoverBuff.AddRange(buffTemp.listCoverBuff);
        this.delay = buffTemp.delay;
        this.duration = buffTemp.duration;
        this.interval = buffTemp.interval;
        this.buffValue = buffTemp.buffValue;
    }

    public string GetData()
    {
        string info = string.Empty;
        info += tempID + ",";
        info += buffName + ",";
        info += (int)buffType + ",";
        info += (int)buffExecuteType + ",";
        string temp = string.Empty;
        // Example: a cover list of 3 and 7 becomes "3-7"; an empty list leaves the field empty
        // between its commas.
        for (int i = 0; i < listCoverBuff.Count; i++)
        {
            if (i == listCoverBuff.Count - 1)
                temp += listCoverBuff[i];
            else
                temp += listCoverBuff[i] + "-";

        }
        info += temp + ",";
        // Floats use the invariant culture's format, the one SetData reads.
        info += delay.ToString(CultureInfo.InvariantCulture) + ",";
        info += duration.ToString(CultureInfo.InvariantCulture) + ",";
        info += interval.ToString(CultureInfo.InvariantCulture) + ",";
        info += buffValue.ToString(CultureInfo.InvariantCulture);
        Debug.Log(info);
        return info;
    }

    public void SetData(string data)
    {
        // A record needs at least nine comma-separated fields, and the name must not contain a
        // comma or the later fields shift.
        string[] strData = data.Split(',');
        tempID = int.Parse(strData[0]);
        buffName = strData[1];
        buffType = (BuffType)int.Parse(strData[2]);
        buffExecuteType = (BuffExecuteType)int.Parse(strData[3]);
        // An empty cover field splits into one empty piece, which is skipped, so the list stays
        // empty.
        string[] strCoverBuff = strData[4].Split('-');
        listCoverBuff.Clear();
        for (int i = 0; i < strCoverBuff.Length; i++)
        {
            if(!string.IsNullOrEmpty(strCoverBuff[i])
              )
                listCoverBuff.Add(int.Parse(strCoverBuff[i]));
        }
        delay = float.Parse(strData[5], CultureInfo.InvariantCulture);
        duration = float.Parse(strData[6], CultureInfo.InvariantCulture);
        interval = float.Parse(strData[7], CultureInfo.InvariantCulture);
        buffValue = float.Parse(strData[8], CultureInfo.InvariantCulture);
    }
}
