using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The monster's art and the animation it plays.
/// </summary>
public class MonsterItem : MonoBehaviour
{
    public Image ImgMonster;

    public string CurAnimation;
    public bool IsLoop;

    public void InitMonsterData(string res, string anim, float scale)
    {
        Texture2D txTmp = ResPool.GetTexture(UIHelper.GetMonsterPath(res));
        if (txTmp != null)
        {
            ImgMonster.sprite = Sprite.Create(txTmp, new Rect(0, 0, txTmp.width, txTmp.height), new Vector2(0.5f, 0.5f));
            ImgMonster.SetNativeSize();
        }
        transform.localScale = Vector3.one * scale;
        PlayMonsterAnimation(anim, true);
    }

    public void PlayMonsterAnimation(string anim, bool loop)
    {
        CurAnimation = anim;
        IsLoop = loop;
    }
}
