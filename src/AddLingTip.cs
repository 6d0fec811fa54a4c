using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Floating tip label that rises by a set height and then destroys its own object.
/// </summary>
public class AddLingTip : MonoBehaviour
{
    public Text LabTips;

    public Image Bg;

    private float Hight;
    private float Time;
    /// <summary>
    /// fHight is the rise distance in local units added to the current y; delay postpones the move
    /// via Invoke.
    /// </summary>
    public void InitData(string content,Color color,int fontsize=40,int fHight=20,float time=1,float delay=0)
    {
        LabTips.text = content;
        LabTips.color = color;
        LabTips.fontSize = fontsize;
        Hight = fHight;
        Time = time;
        Invoke("playAnimtion", delay);
    }

    public void OpenBg()
    {
        Bg.gameObject.SetActive(true);
    }
    void playAnimtion()
    {
        Color labColor = LabTips.color;
        labColor.a = 0.2f;
        // Target is relative: starting at y=100 with fHight 20 moves to y=120.
        Hight = Hight + gameObject.transform.localPosition.y;
        gameObject.transform.DOLocalMoveY(Hight, Time)
            .OnComplete(() =>
            {
                // The object is removed as soon as the tween ends, so callers must not keep a
                // reference to it.
                DestroyImmediate(gameObject);
            });
    }
}
