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

    private float Height;
    private float MoveTime;
    /// <summary>
    /// fHeight is the rise distance in local units added to the current y; delay postpones the move
    /// via Invoke.
    /// </summary>
    public void InitData(string content,Color color,int fontsize=40,int fHeight=20,float time=1,float delay=0)
    {
        LabTips.text = content;
        LabTips.color = color;
        LabTips.fontSize = fontsize;
        Height = fHeight;
        MoveTime = time;
        Invoke("PlayAnimation", delay);
    }

    public void OpenBg()
    {
        Bg.gameObject.SetActive(true);
    }
    void PlayAnimation()
    {
        // Target is relative: starting at y=100 with fHeight 20 moves to y=120.
        Height = Height + gameObject.transform.localPosition.y;
        gameObject.transform.DOLocalMoveY(Height, MoveTime)
            .OnComplete(() =>
            {
                // The object is removed as soon as the tween ends, so callers must not keep a
                // reference to it.
                DestroyImmediate(gameObject);
            });
    }
}
