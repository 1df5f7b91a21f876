/*
 * Static facade over the SDK bridge. Game code names ad slots with ADTrigger values, whose
 * ToString text is the position name sent to the bridge, and logs analytics events through the
 * same bridge. ShowVideo logs a _Click event, then a _Complete or _Fail event when the ad result
 * arrives, and calls the caller's callback only on success.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoopCoreTools;
public static class SDKManager
{
   /// <summary>
   /// Cleared and refilled by each multi-parameter LogEvent call, then handed to the bridge.
   /// </summary>
   static Dictionary<string, string> dicValue = new Dictionary<string, string>();
    //初始化SDK
    public static void Init()
    {
        LorbetraSdkUtil.GetInstance();
    }

    // 显示插屏
    public static void ShowInsertVideo(bool isLORBETRA = false)
    {
        // This flag bypasses both the config switch and the count threshold below.
        if (isLORBETRA)
        {
            ShowVideo(ADTrigger.InsertVideo);
            return;
        }
        // Otherwise the ad shows only when it is enabled in config and the player's GameTotal item
        // count reaches InsertOpenNum.
        if(!GameConfig.IsInsertVideoOpen) return;
        //从游戏时长
        if (PlayerInfo.getInstance.GetItemType(ItemType.GameTotal) >= GameConfig.InsertOpenNum)
        {
            ShowVideo(ADTrigger.InsertVideo);
        }
    }

    //显示视频
    public static void ShowVideo(ADTrigger aDTrigger, Action VideoCallBack = null)
    {

        LogEvent(GetTriggerName(aDTrigger) + "_Click");
        LorbetraSdkUtil.GetInstance().CreateAd(GetTriggerName(aDTrigger),
            (bool result) =>
            {
                if (result)
                {
                    LogEvent(GetTriggerName(aDTrigger) + "_Complete");
                    if (VideoCallBack != null)
                    {
                        VideoCallBack();
                    }
                }
                else
                {
                    LogEvent(GetTriggerName(aDTrigger) + "_Fail");
                }
            });
    }

    public static void ShowBanner(bool isShow = true)
    {
    }



    /// <summary>
    /// 视频播放时机
    /// </summary>
    private static string GetTriggerName(ADTrigger aDTrigger)
    {
        return aDTrigger.ToString();
    }

    /// <summary>
    /// 是否开启广告 true 开启 false关闭
    /// </summary>
    /// <returns></returns>
    public static bool IsEnabledAd(ADTrigger aDTrigger)
    {
        return LorbetraSdkUtil.GetInstance().IsEnabledAd(GetTriggerName(aDTrigger));
    }
    public static void LogEvent(string pointName, string value = "")
    {
        LorbetraSdkUtil.GetInstance().LogEvent(pointName ,value);
    }


    /// <summary>
    /// 事件统计接口 -- 传入多个参数类型的值
    /// </summary>
    public static void LogEvent(string pointName, params LogEventParams[] value)
    {
        dicValue.Clear();
        for (int i = 0; i < value.Length; i++)
        {
            // A repeated key overwrites the earlier value.
            dicValue[value[i].Key] = value[i].Value;
        }
        LorbetraSdkUtil.GetInstance().LogEvent(pointName, dicValue);
    }
}
/// <summary>
/// Key-value pair for the params overload of LogEvent, read-only from outside; the value defaults
/// to an empty string.
/// </summary>
public class LogEventParams
{
    private string key;
    private string value;
    public string Key
    {
        get { return key; }
        private set { key = value; }
    }
    public string Value
    {
        get { return value; }
        private set { this.value = value; }
    }
    public LogEventParams(string key, string value = "")
    {
        Key = key;
        Value = value;
    }
}
