/*
 * Bridges to the Android activity through AndroidJavaClass. It asks the activity to show a
 * rewarded ad for a named position, asks whether a position is enabled, and forwards analytics
 * events. One instance lives on a persistent GameObject whose name the Java side uses to send ad
 * results back to OnAdCallback, which calls the callback that CreateAd stored for that position.
 * Failed Java calls are caught and logged.
 */
using System.Collections.Generic;
using UnityEngine;

//对接sdk的类
public class LorbetraSdkUtil : MonoBehaviour
{
    public const string CALLBACK_OBJ = "LorbetraSdkUtil"; //回调的游戏物体名称

    static LorbetraSdkUtil instance;
    /// <summary>
    /// AddComponent runs Awake immediately, which sets instance, so the first call already returns
    /// the new component.
    /// </summary>
    public static LorbetraSdkUtil GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject(CALLBACK_OBJ);
            go.AddComponent<LorbetraSdkUtil>();
        }
        return instance;
    }

    void Awake()
    {
        // Kept across scene loads so that ad results sent to this object's name still arrive.
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    //广告播放的回调
    public void OnAdCallback(string positionAdResult)
    {
        // The reply format is position|result. Only a result of "0" counts as success, and a
        // missing result defaults to "0", so "pos|1" reports false while "pos" reports true.
        string[] arr = positionAdResult.Split(new char[] { '|' });
        string position = arr[0];
        string result = "0";
        if (arr.Length > 1)
            result = arr[1];
        // Callbacks stay stored after firing, so a repeated reply for the same position calls it
        // again.
        if (callbackMap.ContainsKey(position))
        {
            if (callbackMap[position] != null)
            {
                callbackMap[position](result == "0");
            }
        }
    }

    Dictionary<string, System.Action<bool>> callbackMap = new Dictionary<string, System.Action<bool>>();
    /// <summary>
    /// 创建激励视频广告
    /// </summary>
    /// <param name="adPostionName">广告位名称</param>
    /// <param name="callback">广告回调(广告成功播完回调true，否则回调false)</param>
    public void CreateAd(string adPostionName, System.Action<bool> callback = null)
    {
        // A new request for the same position replaces the earlier callback; a null callback is
        // stored but skipped on reply.
        callbackMap[adPostionName] = callback;

        //调用Android方法
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("unityShowAd", adPostionName, CALLBACK_OBJ, "OnAdCallback");
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Unity-ShowAD:" + e);
        }
    }

    /// <summary>
    /// 是否开启广告
    /// </summary>
    /// <param name="adPostionName">广告位</param>
    /// <returns>true开启，false关闭</returns>
	public bool IsEnabledAd(string adPostionName)
    {
        bool open = false;
        //调用Android方法
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                // Remains false if the call throws.
                open = jc.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("unityIsEnabledAd", adPostionName);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Unity-IsEnabledAd:" + e);
        }
        return open;
    }

    /// <summary>
    /// 事件统计接口
    /// </summary>
    /// <param name="key">事件标识</param>
    /// <param name="value">事件Value</param>
    public void LogEvent(string key, string value = "") {
        //调用Android方法
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("unityLogEvent", key, value);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Unity-LogEvent:" + e);
        }
    }

    /// <summary>
    /// 事件统计接口
    /// </summary>
    /// <param name="key">事件标识</param>
    /// <param name="dic">事件Value：参数对(参数名-参数值)</param>
    public void LogEvent(string key, Dictionary<string,string> dic)
    {
        //调用Android方法
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // A map object is obtained from the activity, filled with put for each pair, then
                // sent together with the key.
                AndroidJavaObject EventMap = activity.Call<AndroidJavaObject>("unityLogEventMap");
                foreach (var item in dic)
                {
                    EventMap.Call("put" , item.Key, item.Value);
                }
                activity.Call("unityLogEvent", key, EventMap);
                EventMap.Dispose();
                activity.Dispose();
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Unity-LogEvent:" + e);
        }
    }
}
