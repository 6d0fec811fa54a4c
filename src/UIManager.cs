using System;
using System.Collections.Generic;
using UnityEngine;
using UI;

/// <summary>
/// Opens the screens of UIDefine from their prefabs under the scene's canvas. A cached screen is
/// hidden on close and shown again on the next open; any other is destroyed on close.
/// </summary>
public class UIManager
{
    private static UIManager _instance;
    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIManager();
            }
            return _instance;
        }
    }

    private Dictionary<UIDefine, UIData> UIDataDic = new Dictionary<UIDefine, UIData>()
    {
        { UIDefine.AddLingTip, new UIData("Prefabs/UI/AddLingTip", false) },
        { UIDefine.YaoItem, new UIData("Prefabs/UI/YaoItem", false) },
        { UIDefine.LevelUpBaoXiangPart, new UIData("Prefabs/UI/LevelUpBaoXiangPart", true) },
        { UIDefine.CostZuanPart, new UIData("Prefabs/UI/CostZuanPart", true) },
    };

    private Dictionary<UIDefine, GameObject> UIObjDic = new Dictionary<UIDefine, GameObject>();

    /// <summary>
    /// The screen is the one named like T; action gets its T.
    /// </summary>
    public void OpenUI<T>(Action<T> action) where T : Component
    {
        UIDefine define = (UIDefine)Enum.Parse(typeof(UIDefine), typeof(T).Name);
        UIData data = UIDataDic[define];
        GameObject obj;
        if (data.IsCache && UIObjDic.TryGetValue(define, out obj) && obj != null)
        {
            obj.SetActive(true);
        }
        else
        {
            obj = ResPool.GetGameObject(data.Path);
            obj.transform.SetParent(GameObject.FindObjectOfType<Canvas>().transform, false);
            UIObjDic[define] = obj;
        }
        if (action != null)
        {
            action(obj.GetComponent<T>());
        }
    }

    public void CloseUI(UIDefine define)
    {
        GameObject obj;
        if (UIObjDic.TryGetValue(define, out obj) && obj != null)
        {
            if (UIDataDic[define].IsCache)
            {
                obj.SetActive(false);
            }
            else
            {
                GameObject.Destroy(obj);
                UIObjDic.Remove(define);
            }
        }
    }
}
