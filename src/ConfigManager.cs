/*
 * A lazy singleton that starts loading the five config tables and runs a single completion
 * callback after the fifth load reports back.
 */
using UnityEngine;
using System;


public class ConfigManager
{
    private static ConfigManager _instance;
    public static ConfigManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigManager();
            }
            return _instance;
        }
    }

    private Action Function;
    /// <summary>
    /// The callback runs once all five tables have loaded.
    /// </summary>
    public void InitConfig(Action Function)
    {
        this.Function = Function;
        // The counter is reset before loading starts, so a loader that calls back synchronously is
        // still counted from zero and InitConfig can be called again.
        LoadedCount = 0;
        LoadJson();
    }

    private void OnLoaded()
    {
        LoadedCount++;
        // This counts calls, not which table made them. The callback fires only on the fifth call.
        if (LoadedCount == 5)
        {
            Function?.Invoke();
        }
    }
    
    
    private int LoadedCount = 0;
    private void LoadJson()
    {
        Debug.Log("json加载开始！！！！！！！！！！");
        MonsterConfig.Instance.LoadJson(OnLoaded);
        YaoConfig.Instance.LoadJson(OnLoaded);
        JiNengConfig.Instance.LoadJson(OnLoaded);
        QianDaoConfig.Instance.LoadJson(OnLoaded);
        GuaiWuConfig.Instance.LoadJson(OnLoaded);
    }
}
