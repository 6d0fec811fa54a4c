/*
 * Loads MonsterVo records from Config/monster into one shared instance keyed by id, then serves
 * lookups that log an error on a miss, plus a level cap read from the order of the loaded list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

internal class MonsterConfig
{
    private static MonsterConfig _instance;
    [SerializeField]
    public List<MonsterVo> MonsterVoArray;
    public Dictionary<int, MonsterVo> MonsterVoMap = new Dictionary<int, MonsterVo>();

    public static MonsterConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MonsterConfig();
            }
            return _instance;
        }
    }
    private Action Function;
    private static string Url = "Config/monster";
    public void LoadJson(Action Function)
    {
        this.Function = Function;
        var theTextAsset = Resources.Load(Url) as TextAsset;
        this.MonsterVoArray = JsonConvert.DeserializeObject<List<MonsterVo>>(theTextAsset.text);
        if (MonsterVoArray == null)
        {
            Debug.LogError("Vo load error: " + Url);
        }
        else
        {
            for (int i = 0; i < MonsterVoArray.Count; i++)
            {
                MonsterVoMap[MonsterVoArray[i].id] = MonsterVoArray[i];
            }
        }
        Function?.Invoke();
    }

    public MonsterVo GetMonsterVoById(int id)
    {
        MonsterVo vo = null;
        if (!MonsterVoMap.TryGetValue(id, out vo))
        {
            // The miss is only logged; vo stays null, so callers still receive null.
            Debug.LogError("GetMonsterVoById  错误：" + id);
        }
        return vo;
    }

    public int GetMonsterMaxLevel()
    {
        // Takes the id of the last entry in file order, not the largest id: ids 1,2,3 give 3, but
        // 3,1,2 give 2; an empty list throws ArgumentOutOfRangeException.
        return MonsterVoArray[MonsterVoArray.Count - 1].id;
    }
}
