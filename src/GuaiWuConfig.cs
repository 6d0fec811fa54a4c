/*
 * Loads a JSON list of GuaiWuVo records from a Resources text asset into one shared instance,
 * indexes each record by its guaiwuid, and then answers id lookups from that index, so LoadJson
 * must run before any lookup can find a record.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;


public class GuaiWuConfig
{
    private static GuaiWuConfig _instance;
    [SerializeField]
    public List<GuaiWuVo> GuaiWuVoArray;
    public Dictionary<int, GuaiWuVo> GuaiWuVoMap = new Dictionary<int, GuaiWuVo>();

    public static GuaiWuConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GuaiWuConfig();
            }
            return _instance;
        }
    }
    private Action Function;
    private static string Url = "Config/guaiwu";

    /// <summary>
    /// The callback runs after indexing, and also when deserialization yields null, but a missing
    /// asset throws when .text is read, so the callback is skipped.
    /// </summary>
    public void LoadJson(Action Function)
    {
        this.Function = Function;
        var theTextAsset = Resources.Load(Url) as TextAsset;
        this.GuaiWuVoArray = JsonConvert.DeserializeObject<List<GuaiWuVo>>(theTextAsset.text);
        if (GuaiWuVoArray == null)
        {
            Debug.LogError("Vo load error: " + Url);
        }
        else
        {
            for (int i = 0; i < GuaiWuVoArray.Count; i++)
            {
                GuaiWuVoMap[GuaiWuVoArray[i].guaiwuid] = GuaiWuVoArray[i];
            }
        }
        Function?.Invoke();
    }

    public GuaiWuVo GetGuaiWuVoForId(int id)
    {
        GuaiWuVo vo = null;
        GuaiWuVoMap.TryGetValue(id, out vo);
        return vo;
    }
}
