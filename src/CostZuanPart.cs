/*
 * A popup for diamond costs. InitPart picks one random cost option from a MonsterVo and shows its
 * cost and description, or hides both action buttons when the monster has no options. The pay
 * button passes the chosen ZSCost to ActionCost. The close button closes the UI through UIManager
 * and then runs the close callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CostZuanPart : MonoBehaviour
{
    public Text LabReward;
    public Text LabCost;
    public Button BtnClose;
    public Button BtnCostZuan;
    public Button BtnFree;
    public Action<ZSCost> ActionCost;
    private ZSCost CurZSCost;
    Action _closeAction;
    public void InitPart(MonsterVo vo,Action closeAction)
    {
        _closeAction = closeAction;
        // Reading ZSCosts parses and caches the monster's cost strings the first time it is
        // accessed.
        int costCount = vo.ZSCosts.Count ;
        if (costCount > 0)
        {
            // Upper bound is exclusive for ints, so every index from 0 to costCount-1 can be chosen.
            int zsIndex = UnityEngine.Random.Range(0, costCount);
            CurZSCost = vo.ZSCosts[zsIndex];
            //获得内容
            LabCost.text = CurZSCost.zsxiaohao.ToString();
            this.LabReward.text = CurZSCost.zsshuoming;
            BtnCostZuan.gameObject.SetActive(true);
            BtnFree.gameObject.SetActive(true);
        }
        else
        {
            // CurZSCost keeps any earlier value here. The pay button is hidden, though, so that
            // value cannot be sent.
            BtnCostZuan.gameObject.SetActive(false);
            BtnFree.gameObject.SetActive(false);
            LabReward.text = "";
        }
    }
    
    
    // Start is called before the first frame update
    void Start()
    {
        // The listeners read CurZSCost and _closeAction at click time, so they always use whatever
        // the latest InitPart call set.
        BtnClose.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(UI.UIDefine.CostZuanPart);
            _closeAction?.Invoke();
        });
        BtnCostZuan.onClick.AddListener(() =>
        {
            this.ActionCost?.Invoke(CurZSCost);
        });
      
        BtnFree.onClick.AddListener(() =>
        {
        });
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
