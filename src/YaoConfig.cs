/*
 * Loads YaoVo records from Config/Yao into one shared instance keyed by id, then answers id
 * lookups and reports the first and last ids in file order as the default and the maximum.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

internal class YaoConfig
{
    private static YaoConfig _instance;
    [SerializeField]
    public List<YaoVo> YaoVoArray;
    public Dictionary<int, YaoVo> YaoVoMap = new Dictionary<int, YaoVo>();

    public static YaoConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new YaoConfig();
            }
            return _instance;
        }
    }
    private Action Function;
    private static string Url = "Config/Yao";
    public void LoadJson(Action Function)
    {
        this.Function = Function;

        // Reading .text directly means a missing asset throws here, before the callback.
        string txtJson = (Resources.Load(Url) as TextAsset).text;
        this.YaoVoArray = JsonConvert.DeserializeObject<List<YaoVo>>(txtJson);

        if (YaoVoArray == null)
        {
            Debug.LogError("Vo load error: " + Url);
        }
        else
        {
            for (int i = 0; i < YaoVoArray.Count; i++)
            {
                YaoVoMap[YaoVoArray[i].id] = YaoVoArray[i];
            }
        }
        Function?.Invoke();
    }

    public YaoVo GetYaoVoById(int id)
    {
        YaoVo vo = null;
        if(!YaoVoMap.TryGetValue(id, out vo))
        {
            Debug.LogError("GetYaoVoById  错误：" + id);
        }
        return vo;
    }

    public int GetDefaultYaoId()
    {
        // An empty list gives 0; a list that was never loaded is null, so calling this before
        // LoadJson throws.
        if (YaoVoArray.Count > 0)
            return YaoVoArray[0].id;

        return 0;
    }

    public int GetMaxYaoId()
    {
        // Returns the last entry's id, not the largest: ids 5,9,7 give 7.
        if (YaoVoArray.Count > 0)
            return YaoVoArray[YaoVoArray.Count - 1].id;

        return 0;
    }
}
