/*
 * A static event bus keyed by name. Each key holds one multicast delegate that combines its
 * listeners, and Call invokes them with one object payload in the order they were added.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EventManager
{
    public delegate void GameEvent(System.Object data);//定义一个委托，传入事件和额外参数

    private static Dictionary<string, GameEvent> mEventDic = new Dictionary<string, GameEvent>();//保存注册的所有事件

    public static void Add(string key, GameEvent ac)  //添加事件
    {
        if (mEventDic.ContainsKey(key))
        {
            mEventDic[key] += ac;  // 将ac 合并到 mEventDic[key]
        }
        else
        {
            mEventDic[key] = ac;
        }
    }
    public static void Remove(string key, GameEvent ac)    //移除事件
    {
        if (mEventDic.ContainsKey(key))
        {
            mEventDic[key] -= ac;   //将ac从mEventDic[key]移除 
            // Removing the last listener leaves null, so the key is dropped; removing a listener
            // that was never added changes nothing.
            if (mEventDic[key] == null)
            {
                mEventDic.Remove(key);
            }
            
        }
    }

    public static void Call(string key, System.Object data)   //触发事件
    {
        if (mEventDic.ContainsKey(key) && mEventDic[key] != null)
        {
            mEventDic[key](data); //调用该事件的所用回调方法
        }
    }
}
