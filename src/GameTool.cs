/*
 * Static helpers and extension methods: number parsing and abbreviated money text, a seconds
 * timestamp that follows a downloaded server time when one is available, button wiring, tween
 * lookup by trigger group, world-to-UI mapping, hex colors and transform reset. The server-time
 * path needs GetServetTime first: its task stores ServerTime and the game time at arrival, and
 * GetTime then adds the game time elapsed since then. Until a download succeeds, GetTime reads the
 * device clock.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using LoopCoreTools;
using System;
using Tween;

static public class GameTool
{
    /// <summary>
    /// Suffix chosen by how many times UnitConversion divided by 1000, from 1 (thousands) to 60; a
    /// count above 60 has no key, so the lookup throws KeyNotFoundException.
    /// </summary>
    static private Dictionary<int, string> dicUnitAbbreviate = new Dictionary<int, string>()
    {
        { 1, "K" },
        { 2, "M" },
        { 3, "B" },
        { 4, "T" },
        { 5, "aa" },
        { 6, "ab" },
        { 7, "ac" },
        { 8, "ad" },
        { 9, "ae" },
        { 10, "af" },
        { 11, "ag" },
        { 12, "ah" },
        { 13, "ai" },
        { 14, "aj" },
        { 15, "ak" },
        { 16, "al" },
        { 17, "am" },
        { 18, "an" },
        { 19, "ao" },
        { 20, "ap" },
        { 21, "aq" },
        { 22, "ar" },
        { 23, "as" },
        { 24, "at" },
        { 25, "au" },
        { 26, "av" },
        { 27, "aw" },
        { 28, "ax" },
        { 29, "ay" },
        { 30, "az" },
        { 31, "ba" },
        { 32, "bb" },
        { 33, "bc" },
        { 34, "bd" },
        { 35, "be" },
        { 36, "bf" },
        { 37, "bg" },
        { 38, "bh" },
        { 39, "bi" },
        { 40, "bj" },
        { 41, "bk" },
        { 42, "bl" },
        { 43, "bm" },
        { 44, "bn" },
        { 45, "bo" },
        { 46, "bp" },
        { 47, "bq" },
        { 48, "br" },
        { 49, "bs" },
        { 50, "bt" },
        { 51, "bu" },
        { 52, "bv" },
        { 53, "bw" },
        { 54, "bx" },
        { 55, "by" },
        { 56, "bz" },
        { 57, "ca" },
        { 58, "cb" },
        { 59, "cc" },
        { 60, "cd" }
    };
    /// <summary>
    /// Unparsable or null text yields 0, since TryParse then sets the out value to 0.
    /// </summary>
    static public double ToDouble(this string str)
    {
        double _result = 0;
        double.TryParse(str, out _result);
        return _result;
    }
    static public string ToLangeuage(this int languageID)
    {
        return "";
    }

    /// <summary>
    /// Transform.Find returns null for a missing path, so GetComponent then throws
    /// NullReferenceException.
    /// </summary>
    static public T FindObj<T>(this Transform transform, string n)
    {
        return transform.Find(n).GetComponent<T>();
    }

    /// <summary>
    /// Shows three significant leading digits plus a suffix: 1234567 becomes 1.23M, 12345 becomes
    /// 12.3K and 123456 becomes 123K. Amounts under 1000 are rounded to a whole number, so 999.6
    /// gives 1000.
    /// </summary>
    static public string GoldToString(this double gold)
    {
        string _result = "";
        int _count = 0;
        var _temp = UnitConversion(gold, ref _count);
        if(_count>0)
        {
            double temp = Math.Floor(_temp);
            if (temp.ToString().Length>=3)
            {
                _result = string.Format("{0}{1}",temp.ToString(), dicUnitAbbreviate[_count]);
            }
            else
            {
                switch (temp.ToString().Length)
                {
                    case 1:
                        _result = string.Format("{0}{1}", _temp.ToString("0.00"), dicUnitAbbreviate[_count]);
                        break;
                    case 2:
                        _result = string.Format("{0}{1}", _temp.ToString("0.0"), dicUnitAbbreviate[_count]);
                        break;
                    default:
                        break;
                }
            }
            
        }
        else
            _result = _temp.ToString("0");
        return _result;
    }
    /// <summary>
    /// 进行单位转换  一级转换 千分之一 二级百万 三级 十亿
    /// </summary>
    /// <param name="value">金钱数</param>
    /// <param name="count">目前的进行数</param>
    /// <returns></returns>
    static private double UnitConversion(double value,ref int count)
    {
        // Divides by 1000 once per recursion and counts the steps, so 2500000 returns 2.5 with
        // count 2.
        if (value >= 1000)
        {
            count += 1;
            value = value / 1000;
            value = UnitConversion(value, ref count);
        }
        return value;
    }

    /// <summary>
    /// 时间戳 单位是秒
    /// </summary>
    /// <returns></returns>
    static private bool IsServerTimeDownload = false;
    static private DateTime ServerTime;
    static private double GameTimerScend=0;
    /// <summary>
    /// Returns whole seconds counted from the fixed tick offset; one second is 10,000,000 DateTime
    /// ticks.
    /// </summary>
    static public long GetTime()
    {
        long temp = 0;
        if (IsServerTimeDownload)
        {
            // Advances the stored server time by the GameApp.GameTime that has elapsed since the
            // download.
            var nowTime = ServerTime.AddSeconds(GameApp.GameTime- GameTimerScend);
            temp = (nowTime.Ticks - 621355968000000000) / 10000000;
        }
        else
        {
           temp  = (DateTime.Now.Ticks - 621355968000000000) / 10000000;
        }
        return temp;
    }
    /// <summary>
    /// 获取服务器时间 
    /// </summary>
    static public void GetServetTime()
    {
       TaskManager.CreateTask(GetSeverTime());
    }
    static IEnumerator GetSeverTime()
    {
        string url = GameConfig.ServerTimeUrl;
        using (WWW www = new WWW(url))
        {
            yield return www;
            // On a request error, GetTime keeps using the device clock, and the device time is
            // passed to SetVersionTime instead.
            if(www.error!=null)
            {
                IsServerTimeDownload = false;
                GameApp.SetVersionTime(System.DateTime.Now);
                yield break;
            }
            IsServerTimeDownload = true;
            string timeStr = www.text.Substring(2);
            DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddMilliseconds(Convert.ToDouble(timeStr));//与 1970 年 1 月 1 日 0 点 0 分 0 秒的相差时间毫秒数
            DateTime serverTime = time.ToUniversalTime();
            DateTime dtNow = System.DateTime.UtcNow;
            DateTime curDateTime = DateTime.Now;
            // ts is UTC minus local time, so subtracting it turns the UTC server time into
            // local-zone time: in UTC+8, ts is -8 hours and ServerTime becomes server UTC plus 8
            // hours.
            TimeSpan ts = dtNow - curDateTime;

            ServerTime = serverTime - ts;
            GameTimerScend = GameApp.GameTime;
            GameApp.SetVersionTime(ServerTime); 
        }
    }

    /// <summary>
    /// 设置按钮执行的方法
    /// </summary>
    /// <param name="btn"></param>
    /// <param name="events"></param>
    static public Button SetBtnFunc(this Button btn,Action events)
    {
        // Earlier listeners are removed first, so calling again replaces the handler instead of
        // stacking it; the button is returned for chaining.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(delegate
        {
            events();
        });
        return btn;
    }


    /// <summary>
    /// 根据组Id 获取动画
    /// </summary>
    /// <param name="tran">物体</param>
    /// <param name="groupId">要获取的组Id</param>
    /// <returns>组里面的动画</returns>
    static public List<TweenBase> GetTweenByGroup(this Transform tran, int groupId)
    {
        List<TweenBase> _temp = new List<TweenBase>();
        // Searches tran itself and its active descendants; the result is an empty list, not null,
        // when nothing matches.
        TweenBase[] allTween = tran.GetComponentsInChildren<TweenBase>();
        for (int i=0 ;i< allTween.Length;i++)
        {
            //如果组Id相同，收集数据
            if (allTween[i].TriggerGroup == groupId)
                _temp.Add(allTween[i]);
        }
        //无反正 给一个空数组
        return _temp;
    }

    /// <typeparam name="T">tween的类型</typeparam>
    /// <param name="t">tween动画数</param>
    /// <param name="groupId">组Id</param>
    /// <returns></returns>
    static public List<T> GetTweenByGroup<T>(this T[] t, int groupId) where T : TweenBase
    {
        List<T> _temp = new List<T>();
        for(int i =0;i<t.Length;i++)
        {
            if (t[i].TriggerGroup == groupId)
                _temp.Add(t[i]);
        }
        return _temp;
    }

    /// <summary>
    /// 挂载单个tween 的作用
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="t"></param>
    /// <param name="groupId"></param>
    /// <returns></returns>
    static public T GetTweenByGroup<T>(this Transform t, int groupId) where T : TweenBase
    {
        // Checks only the components on t itself and returns the first one with a matching group,
        // or null.
        var _temp = t.GetComponents<T>();
        for(int i = 0; i <_temp.Length; i++)
        {
            if (_temp[i].TriggerGroup == groupId)
                return _temp[i];
        }
        return null;
    }


    /// <summary>
    /// 世界空间 转换成 2dui空间 无论ui有多少个子物体都没有问题
    /// </summary>
    /// <param name="woldPos"></param>
    /// <param name="uiParent"></param>
    /// <returns></returns>
    static public Vector2 WorldToUI(this Vector3 woldPos, RectTransform uiParent)
    {
        //将世界坐标转换为屏幕坐标
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(woldPos);

        //将屏幕坐标转换为，挂载控件父对象的本地坐标
        Vector2 ObjPos2D;
        // The world point is projected with Camera.main and mapped back through UIManager's UI
        // camera, so uiParent must sit on a canvas drawn by that camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(uiParent, screenPoint, UIManager.getInstance.UiCamera, out ObjPos2D);
        //返回转换后的2D位置
        return ObjPos2D; 
    }

    /// <summary>
    /// Needs at least eight hex digits in RRGGBBAA order with no leading '#'. For example, FF000080
    /// gives red at alpha 128/255, about 0.5; shorter strings make Substring throw.
    /// </summary>
    static public Color HexToColor(string hex)
    {
            byte br = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            byte bg = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            byte bb = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            byte cc = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
            float r = br / 255f;
            float g = bg / 255f;
            float b = bb / 255f;
            float a = cc / 255f;
            return new Color(r, g, b, a);
    }
    static public void InitTrans(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }
}
