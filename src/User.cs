/*
 * Declares UserData, a serializable player state record with counters, Yao lists and sign-in
 * tracking, and Goods, a plain record of id, name and src.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class UserData
{
    public int MonsterId;
    public long CutProcess;
    public List<YaoSite> YaoList;
    public long CurLingJing;
    public long Money;
    public int NextYaoId;
    public List<YaoBaoXiang> YaoBaoXiangList;

    //每天签到情况
    public List<string> QianDaoList;
    //签到第几周
    public int QianDaoWeek;
}

public class Goods
{
    public int id;
    public string name;
    public string src;
}
