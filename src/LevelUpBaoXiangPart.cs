/*
 * Shows a reward panel filled from a MonsterVo, with the tip text and one reward line for each
 * list entry. The close button closes the panel through UIManager and then runs the callback that
 * was passed to InitPart.
 */
using UnityEngine;
using UI;
using UnityEngine.UI;
//文件名：LevelUpBaoXiangPart.cs
//描  述：升级宝箱奖励界面

public class LevelUpBaoXiangPart : MonoBehaviour
{
    public Text LabReward;
    public Text LabTip;
    public Button BtnClose;

    System.Action closeAction;

    public void InitPart(MonsterVo vo,System.Action action)
    {
        closeAction = action;
        LabTip.text = vo.sjshuoming;
        for (int i = 0; i < vo.JianglishuomingList.Count; i++)
        {
            // Each entry is appended to whatever text LabReward already holds, followed by a
            // newline.
            LabReward.text += vo.JianglishuomingList[i]+"\n";
        }
    }

    void Start ()  {
        BtnClose.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(UIDefine.LevelUpBaoXiangPart);
            closeAction?.Invoke();
        });
    }
	
	
	void Update () {
	
	}
}
