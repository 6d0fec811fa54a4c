/*
 * Reads the Config/jineng text asset as a JSON list of JiNengVo, keeps both the list and a map
 * keyed by each entry's id in one lazily created instance, and serves lookups from the map once
 * LoadJson has run.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;


public class JiNengConfig
{
    private static JiNengConfig _instance;

    [SerializeField]
    public List<JiNengVo> JiNengVoArray;

    public Dictionary<int, JiNengVo> JiNengVoMap = new Dictionary<int, JiNengVo>();

    public static JiNengConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JiNengConfig();
            }
            return _instance;
        }
    }
    private Action Function;
    private static string Url = "Config/jineng";
    public void LoadJson(Action Function)
    {
        this.Function = Function;
        var theTextAsset = Resources.Load(Url) as TextAsset;
        this.JiNengVoArray = JsonConvert.DeserializeObject<List<JiNengVo>>(theTextAsset.text);
        if (JiNengVoArray == null)
        {
            Debug.LogError("Vo load error: " + Url);
        }
        else
        {
            for (int i = 0; i < JiNengVoArray.Count; i++)
            {
                // Indexer assignment means a repeated id keeps the later entry, and since the map
                // is never cleared, a second load keeps ids that the new file lacks.
                JiNengVoMap[JiNengVoArray[i].id] = JiNengVoArray[i];
            }
        }
        Function?.Invoke();
    }

    public JiNengVo GetJiNengVoForId(int id)
    {
        JiNengVo vo = null;
        JiNengVoMap.TryGetValue(id, out vo);
        return vo;
    }
}
