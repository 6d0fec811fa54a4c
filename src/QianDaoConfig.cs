/*
 * Loads QianDaoVo records from Config/qiandao into a lazily created shared instance, indexes them
 * by id, and returns the record for a given day number, which is used directly as that id.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;


public class QianDaoConfig
{
    private static QianDaoConfig _instance;
    [SerializeField]
    public List<QianDaoVo> QianDaoVoArray;
    public Dictionary<int, QianDaoVo> QianDaoVoMap = new Dictionary<int, QianDaoVo>();

    public static QianDaoConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QianDaoConfig();
            }
            return _instance;
        }
    }
    private Action Function;
    private static string Url = "Config/qiandao";

    public void LoadJson(Action Function)
    {
        this.Function = Function;
        var theTextAsset = Resources.Load(Url) as TextAsset;
        this.QianDaoVoArray = JsonConvert.DeserializeObject<List<QianDaoVo>>(theTextAsset.text);
        if (QianDaoVoArray == null)
        {
            Debug.LogError("Vo load error: " + Url);
        }
        else
        {
            for (int i = 0; i < QianDaoVoArray.Count; i++)
            {
                // A later record with the same id replaces an earlier one.
                QianDaoVoMap[QianDaoVoArray[i].id] = QianDaoVoArray[i];
            }
        }
        // Runs even when the list came back null.
        Function?.Invoke();
    }

    public QianDaoVo GetQianDaoVoByDay(int id)
    {
        QianDaoVo vo = null;
        // An unknown day leaves vo null, and null is returned without any log.
        QianDaoVoMap.TryGetValue(id, out vo);
        return vo;
    }
}
