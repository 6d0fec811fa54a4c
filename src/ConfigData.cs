/*
 * Holds static tuning tables and defaults: two rate tables keyed by integer, grid sizes for the
 * Yao panel, the starting UserData, the goods catalogue, and a system-settings object created
 * lazily. It also declares three small data classes that are stored inside the user data and the
 * settings.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class ConfigData
{
    /// <summary>
    /// Keys 5 to 9 map to 0.1 and key 10 maps to 1. Any other key is absent, and the Dictionary
    /// indexer throws on it.
    /// </summary>
    public static Dictionary<int, float> DicRemoveYaoRate = new Dictionary<int, float>()
    {
        { 5, 0.1f },
        { 6, 0.1f },  
        { 7, 0.1f }, 
        { 8, 0.1f },
        { 9, 0.1f },
        { 10, 1f }
    };
    
    /// <summary>
    /// The rate rises from 0.3 at key 8 to 1 at key 12. Keys outside 8 to 12 are absent.
    /// </summary>
    public static Dictionary<int, float> DicZuanCostRate = new Dictionary<int, float>()
    {
        { 8, 0.3f },
        { 9, 0.4f },
        { 10, 0.5f},
        { 11, 0.6f },
        { 12, 1f }
    };



    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public static Goods GetGoodsVo(int id)
    {
        Goods OutVo;
        if (DicGoods.TryGetValue(id, out OutVo))
        {
            return OutVo;
        }
        return null;
    }

    public static int MaxReward = 5;

    /// <summary>
    /// 4 columns by 3 rows gives 12 sites, which matches YaoMaxPanel.
    /// </summary>
    public static int YaoMaxPanel = 12;
    public static int YaoMaxSiteH = 4;
    public static int YaoMaxSiteV = 3;
    public static Vector2 YaoSize = new Vector2(215, 165);
    public static Vector3 YaoStartPos = new Vector3(335, -300, 0);


    public static int WeekDayQianDao = 7;


    /// <summary>
    /// This is a single shared object. Its lists are live instances, so any change made through
    /// this reference lasts for the rest of the session.
    /// </summary>
    public static UserData DefaultUserData = new UserData()
    {
        MonsterId = 1,
        CutProcess = 0,
        YaoList = new List<YaoSite>(),
        CurLingJing = 10000,
        Money = 500,
        NextYaoId = 1000,
        YaoBaoXiangList = new List<YaoBaoXiang>(),
        QianDaoList = new List<string>(),
        QianDaoWeek = 0,
    };

    public static Dictionary<int, Goods> DicGoods = new Dictionary<int, Goods>()
    {
        {1,new Goods(){id = 1, name = "钻石",src = "Image/everydaySignPart/ui_qiandao_zuan02"}},
        {2,new Goods(){id = 2, name = "圆圈",src = "Image/everydaySignPart/ui_qiandao_zhuangshi"}}
    };

    private static SystemSet _defaultSystemSet = null;

    /// <summary>
    /// The settings object is created on first read with music and sound both on. Assigning null
    /// makes the next read build a fresh default.
    /// </summary>
    public static SystemSet DefaultSystemSet
    {
        get
        {
            if (_defaultSystemSet == null)
            {
                _defaultSystemSet = new SystemSet();
                _defaultSystemSet.OpenMusic = true;
                _defaultSystemSet.OpenSound = true;
            }
            return _defaultSystemSet;
        }
        set
        {
            _defaultSystemSet = value;
        }
    }
}

public class YaoSite
{
    public int H;
    public int V;
    public int id;
    public int Type;
}

public class SystemSet
{
    public bool OpenMusic;
    public bool OpenSound;
}

public class YaoBaoXiang
{
    public int YaoId;
    public int YaoType;
}
