/*
 * Static game settings: video insertion switches, skill level-up and finger-guide timings,
 * resource folder prefixes, currency sprite names and per-scene color palettes. Every path ends in
 * a slash because ResourcesManager.LoadAsync appends the asset name to it directly.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameConfig
{
    #region 游戏配置项
    public static bool IsInsertVideoOpen = true;
    public static int InsertOpenNum = 1;
    /// <summary>
    /// Each key is a two-element range, each starting where the previous one ends, and the values
    /// fall from 5 to 2. int[] keys compare by reference, so a newly built array never matches a
    /// key, and the entries have to be read by enumerating them.
    /// </summary>
    public static Dictionary<int[], int> DicInsertVideoConfig = new Dictionary<int[], int>()
    {
        {new int[2]{0,5 },5 },
        {new int[2]{5,30 },3 },
        {new int[2]{30,int.MaxValue },2 },
    };
    /// <summary>
    /// 游戏数量相隔多久检查能否获取技能
    /// </summary>
    public static int CheckCheckSkillLevelUpGameNum = 10;

    /// <summary>
    /// 免费技能等级提升的CD时间:s
    /// </summary>
    public static int FreeLevelUpCd = 30;

    /// <summary>
    /// 进入关卡手指提示的饥饿时间
    /// </summary>
    public static int CheckFingerGuideTime = 3;

    /// <summary>
    /// 服务器时间的地址
    /// </summary>
    public static string ServerTimeUrl = "https://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1";

    #endregion

    #region 路径配置
    public const string UIViewPath = "Prefab/UI/View/";
    public const string UIItemPath = "Prefab/UI/Item/";
    public const string GameObjPath = "Prefab/Game/";
    public const string UIImagePath = "Texture/UI/";
    public const string ImagePath = "Texture/";
    public const string DataModulePath = "DataModule/";
    public const string SoundPath = "Sound/";
    public const string FontPath = "Font/";
    public const string NationalFlagPath = "Texture/NationalFlag/";
    public const string ObsPrefabPath = "Prefab/Game/Obs/";
    public const string ObsMaterialPath = "Prefab/Game/Obs/Materials/";
    public const string EffectPath = "Prefab/Effect/";
    public const string LevelPath = "Prefab/Level/";
    public const string LevelJsonPath = "Json/";
    public const string MaterialPath = "Material/";
    public const string GunPath= "Prefab/Game/Gun/";
    #endregion
    #region 数据模块
    public const string BuffDataTemp = "BuffDataTemp";
    #endregion

    #region 货币类型图片
    public const string GoldImage = "U_zhujiemian_018";
    public const string DiamondImage = "U_zhujiemian_019";
    #endregion

    #region 动效组
    public const int CloseTweenGroupIndex = 999;
    #endregion

    #region 玩家碰撞其他物体的距离
    public const float PlayerDieDis = 0.5f;
    #endregion

    /// <summary>
    /// Palettes are keyed by scene number and only scene 1 is defined; the three-argument Color
    /// constructor leaves alpha at 1.
    /// </summary>
    public static Dictionary<int, Color[]> DicSceneColor = new Dictionary<int, Color[]>() 
    {
        {
            1, 
            new Color[]{
                new Color(0.87f, 0.9f, 0.94f),//地面
                new Color(0.24f, 0.34f, 0.5f),//顶部边框
                new Color(0.57f, 0.72f, 0.9f),//顶部外景颜色
                new Color(0.79f, 0.79f, 0.79f),//墙边框
                new Color(0.76f, 0.84f, 0.84f),//墙外景颜色
            }         
        }
    };
}
