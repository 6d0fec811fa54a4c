/*
 * Drives one clickable monster with a fill-image health bar. InirPart loads the monster's stats by
 * id, resets its health and slides it down into place, and a click on ImageClick only raises
 * ActionHurt. While isStart is set, Update raises ActionDevilXiLing with the monster's xiling
 * value every two seconds and shows a matching tip. OnClickGuaiWu stops that cycle and plays the
 * front animation, then restarts it three seconds later with the back animation. When health runs
 * out, the object hides itself and reports the monster id through ActionDevilDead.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Devil : MonoBehaviour
{
    public MonsterItem Monster;

    public System.Action<int> ActionDevilDead;

    public System.Action<long> ActionDevilXiLing;

    public System.Action ActionHurt;

    public Image ImageBlood;

    public Image ImageClick;
    public Transform ObjTextTip;

    private GuaiWuVo CurGuaiWu;

    private long blood;

    private long bloodMax;

    void Start()
    {
        EventTriggerListener.Get(ImageClick.gameObject).onClick = (GameObject go) =>
        {
            if (ActionHurt != null)
            {
                ActionHurt.Invoke();
            }
        };
    }

    string GuaiWuRes = "xilingguai";

    public void InirPart(int guaiwuId)
    {
        CurGuaiWu = GuaiWuConfig.Instance.GetGuaiWuVoForId(guaiwuId);
        blood = CurGuaiWu.guaiwuxue;
        bloodMax = CurGuaiWu.guaiwuxue;

        // A zero max health would make Hurt divide by zero; with 1, a monster whose guaiwuxue is 0
        // gets a ratio of 0/1 = 0 on the Hurt(0) below and dies at once.
        if(bloodMax==0)
        {
            bloodMax = 1;
        }
        isStart = true;
        // Hurt(0) leaves health unchanged and only redraws the bar, normally at a full ratio of 1.
        Hurt(0);

        Monster.InitMonsterData(GuaiWuRes, "xilingguai_beimian", 1f);
        OnClickGuaiWu();

        transform.localPosition = new Vector3(-50, 2000, 0);
        transform.DOLocalMove(new Vector3(-50, 0, 0), 0.5f);
    }

    public void Hurt(long iHurt)
    {
        // A hidden monster ignores damage, so after dying it does not raise ActionDevilDead again
        // while inactive.
        if (gameObject.activeSelf == false)
            return;
        blood-=iHurt;
        // For example, 30 of 120 health gives a fill of 0.25; overkill makes blood negative, and
        // the ratio is clamped to 0.
        float ratio = (float)blood / bloodMax;
        if (ratio < 0)
            ratio = 0;

        ImageBlood.fillAmount = ratio;

        if (ratio <= 0)
        {
            StopXiling();
            gameObject.SetActive(false);
            if (ActionDevilDead !=null&&CurGuaiWu!=null)
            {
                ActionDevilDead.Invoke(CurGuaiWu.guaiwuid);
            }
        }
    }

    /// <summary>
    /// 当这个怪被点击
    /// </summary>
    public void OnClickGuaiWu()
    {
        StopXiling();

        CancelInvoke("StartXiLing");
        // Cancelling first keeps repeated clicks from stacking timers, so the cycle resumes three
        // seconds after the last click.
        Invoke("StartXiLing", 3);
    }

    void StopXiling()
    {
        ActionXiao();
        isStart = false;
        fTime = 0;
    }


    void StartXiLing()
    {
        ActionXiLing();
        isStart = true;
    }

    void ActionXiLing()
    {
        if (CurGuaiWu!=null)
        {
            Monster.PlayMonsterAnimation("xilingguai_beimian", true);
        }
    }

    void ActionXiao()
    {
        if (CurGuaiWu != null)
        {
            Monster.PlayMonsterAnimation("xilingguai_zhengmian", true);
        }
    }


    float fTime = 0;
    bool isStart = false;

    void Update()
    {
        if (isStart==true)
        {
            fTime += Time.deltaTime;
            if (fTime > 2)
            {
                if (ActionDevilXiLing!=null)
                {
                    ActionDevilXiLing.Invoke(CurGuaiWu.xiling);
                }

                UISuper.TextTipForXiLing(ObjTextTip, "-" + CurGuaiWu.xiling);

                    // Resetting to 0 instead of subtracting 2 drops the frame time past the
                    // threshold, so ticks come slightly more than two seconds apart.
                    fTime = 0;
            }
        }
    }
}
