/*
 * A serializable monster table row whose raw string columns are parsed on first access into lists
 * and dictionaries. Each result is cached in a private field, so later reads return the same
 * instance. Because the caches are never rebuilt, changing a raw field after the first read does
 * not change the parsed view. Parsing uses Convert.ToInt32, which throws FormatException on a
 * non-numeric or empty piece. ZSCost at the end holds one parsed diamond-cost option.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MonsterVo
{
    [SerializeField]
    public int id;
    [SerializeField]
    public string name;
    [SerializeField]
    public int level;
    [SerializeField]
    public string prefab;
    [SerializeField]
    public int day;
    [SerializeField]
    public int exp;
    [SerializeField]
    public int grade;
    [SerializeField]
    public int output;
    [SerializeField]
    public string rate;
    [SerializeField]
    public string res;

    [SerializeField]
    public string animstate;

    [SerializeField]
    public float scale;

    [SerializeField]
    public string hanhua01;

    [SerializeField]
    public string sjshuoming;
    [SerializeField]
    public string jianglishuoming;


    [SerializeField]
    public string jiangli;

    [SerializeField]
    public string jiangli01;
    [SerializeField]
    public string cishu;
    [SerializeField]
    public string zsshuoming;
    [SerializeField]
    public string zsgongneng;
    [SerializeField]
    public string zsxiaohao;
    
    [SerializeField]
    public string guaiwutype;
    
    [SerializeField]
    public int guaiwuid;

    [SerializeField]
    public int jinengID;


    private Dictionary<int, int> _guaiwutypeDic;

    public Dictionary<int, int> GuaiwutypeDic
    {
        get
        {
            if (_guaiwutypeDic == null)
            {
                _guaiwutypeDic = new Dictionary<int, int>();
                // A null, empty or "-1" guaiwutype leaves the dictionary empty.
                if (!string.IsNullOrEmpty(guaiwutype)&&guaiwutype!="-1")
                {
                    string[] ds = guaiwutype.Split('|');
                    // Keys are running totals of the first numbers. For example, "10,1|20,2" gives
                    // {10:1, 30:2}. A piece without a comma is skipped and does not add to the
                    // total, and a repeated total overwrites the earlier value.
                    var result = 0;
                    for (var i = 0; i < ds.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(guaiwutype))
                        {
                            string[] strs = ds[i].Split(',');
                            if (strs.Length > 1)
                            {
                                result += Convert.ToInt32(strs[0]);
                                _guaiwutypeDic[result] = Convert.ToInt32(strs[1]);
                            }
                        }
                    }
                }
                
            }
            return _guaiwutypeDic;
        }
    }
    private List<int> _cishuList;

    public List<int> CishuList
    {
        get
        {
            if (_cishuList == null)
            {
                _cishuList = new List<int>();
                // Every comma piece must be numeric: "1,2,3" gives [1,2,3], while an empty cishu
                // makes Convert.ToInt32 throw.
                string[] strs = cishu.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    _cishuList.Add(Convert.ToInt32(strs[i]));
                }
            }
            return _cishuList;
        }
    }
    
    private List<ZSCost> _zSCosts;

    /// <summary>
    /// Builds one cost option per index, stopping at the shortest of the three lists; a row with
    /// an empty cost has none.
    /// </summary>
    public List<ZSCost> ZSCosts
    {
        get
        {
            if (_zSCosts == null)
            {
                // Descriptions and costs are split on commas, but function entries are split on
                // '|' because each entry is itself an "id,count" pair. For example, zsshuoming
                // "A,B", zsgongneng "5,2|1000,1" and zsxiaohao "10,20" give {A, cost 10, id 5,
                // count 2, type 1} and {B, cost 20, id 1000, count 1, type 0}.
                string[] shuomings = zsshuoming.Split(',');
                string[] gongnengs = zsgongneng.Split('|');
                string[] xiaohaos = zsxiaohao.Split(',');
                // An empty zsxiaohao gives zero options, even though splitting it would yield one
                // empty piece.
                int minLength = string.IsNullOrEmpty(zsxiaohao) ? 0 : Mathf.Min(shuomings.Length, gongnengs.Length,xiaohaos.Length);
                ZSCost zsCost = null;
                _zSCosts = new List<ZSCost>();
                for (int i = 0; i < minLength; i++)
                {
                    zsCost = new ZSCost();
                    zsCost.zsshuoming = shuomings[i];
                    zsCost.zsxiaohao = Convert.ToInt32(xiaohaos[i]);
                    string[] idCount = gongnengs[i].Split(',');
                    zsCost.zsgongneng_id = 0;
                    zsCost.zsgongneng_count = 0;
                    zsCost.zsgongneng_type = 0;
                    // An entry without a comma keeps id, count and type all at 0.
                    if (idCount.Length > 1)
                    {
                        zsCost.zsgongneng_id = Convert.ToInt32(idCount[0]);
                        zsCost.zsgongneng_count = Convert.ToInt32(idCount[1]);
                        // Ids below 999 get type 1. Ids of 999 and above stay at type 0.
                        if (zsCost.zsgongneng_id < 999)
                        {
                            zsCost.zsgongneng_type = 1;
                        }
                    }
                    _zSCosts.Add(zsCost);
                }
            }
            return _zSCosts;
        }
    }


    private List<string> _jianglishuomingList;

    public List<string> JianglishuomingList
    {
        get
        {
            if (_jianglishuomingList == null)
            {
                // The pieces are kept as raw strings, empty ones included.
                string[] strs = jianglishuoming.Split(',');
                _jianglishuomingList = new List<string>(strs);
            }
            return _jianglishuomingList;
        }
    }

    private List<int> _jiangliList;

    public List<int> JiangliList
    {
        get
        {
            if (_jiangliList == null)
            {
                _jiangliList = new List<int>();
           
                    // Both separators are flattened into one list and zeros are dropped. For
                    // example, "1,0|2,3" gives [1,2,3], so a value's position no longer shows
                    // which group it came from.
                    string[] ds = jiangli.Split('|');
                    foreach (var d in ds)
                    {
                        string[] strs = d.Split(',');
                        foreach (var s in strs)
                        {
                            int value = Convert.ToInt32(s);
                            if (value != 0)
                            {
                                _jiangliList.Add(value);
                            }
                        }
                    }
                
            }
            return _jiangliList;
           
        }
    }


    private List<int> _jiangli01List;

    public List<int> Jiangli01List
    {
        get
        {
            if (_jiangli01List == null)
            {
                _jiangli01List = new List<int>();

                // Uses the same flattening and zero-dropping as JiangliList, applied to jiangli01.
                string[] ds = jiangli01.Split('|');
                foreach (var d in ds)
                {
                    string[] strs = d.Split(',');
                    foreach (var s in strs)
                    {
                        int value = Convert.ToInt32(s);
                        if (value != 0)
                        {
                            _jiangli01List.Add(value);
                        }
                    }
                }

            }
            return _jiangli01List;

        }
    }
    
    
    private List<string> _hanHuaList;


    public List<string> HanHuaList
    {
        get
        {
            if (_hanHuaList == null)
            {
                _hanHuaList = new List<string>();
                // Split on '|' only and kept unchanged, so an empty hanhua01 yields a list holding
                // one empty string.
                string[] strs = hanhua01.Split('|');
                for (int i = 0; i < strs.Length; i++)
                {
                    _hanHuaList.Add(strs[i]);
                }
            }
            return _hanHuaList;
        }
    }




    private Dictionary<int, int> _rateDic;

    public Dictionary<int, int> RateDic
    {
        get
        {
            if (_rateDic == null)
            {
                _rateDic = new Dictionary<int, int>();
                if (!string.IsNullOrEmpty(rate))
                {
                    string[] ds = rate.Split('|');
                    // Uses the same running-total keys as GuaiwutypeDic: "50,1|50,2" gives {50:1,
                    // 100:2}. Unlike GuaiwutypeDic, "-1" is not special here, so only a null or
                    // empty rate gives an empty dictionary.
                    var result = 0;
                    for (var i = 0; i < ds.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(rate))
                        {
                            string[] strs = ds[i].Split(',');
                            if (strs.Length > 1)
                            {
                                result += Convert.ToInt32(strs[0]);
                                _rateDic[result] = Convert.ToInt32(strs[1]);
                            }
                        }
                    }
                }
                
            }
            return _rateDic;
        }
    }
}
/// <summary>
/// One cost option built by MonsterVo.ZSCosts. zsgongneng_type is 1 only when the entry had a comma
/// and an id below 999.
/// </summary>
public class ZSCost
{
    public string zsshuoming;
    public int zsgongneng_type;
    public int zsgongneng_id;
    public int zsgongneng_count;
    public int zsxiaohao;
}
