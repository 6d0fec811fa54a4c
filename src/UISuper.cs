/*
 * Static helpers that open an AddLingTip popup through UIManager.Instance.OpenUI and set it up in
 * the callback under a given parent, plus two conversions between UI element positions and world
 * or canvas-local positions using Camera.main and the canvas's worldCamera.
 */
using UnityEngine;
using UnityEngine.UI;

//用于在界面上添加通用的东西
public class UISuper
{
    //灵境 Tip    
    public static void TextTipForLingJing(Transform parent, string content, float fTime)
    {
        // Setup runs inside the callback, so it happens only once OpenUI hands back the instance.
        UIManager.Instance.OpenUI<AddLingTip>(delegate (AddLingTip obj)
        {
            obj.InitData(content, Color.white, 58, 80, fTime, 0f);
            // SetParent keeps the world transform by default, so local position and scale are
            // reset afterwards to centre the tip on the parent at unit scale.
            obj.transform.SetParent(parent);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            // The Outline is optional, and only this variant turns it on.
            Outline outline = obj.LabTips.GetComponent<Outline>();
            if (outline != null)
            {
                outline.enabled = true;
            }
        });
    }
    /// <summary>
    /// 弹出文字提示
    /// </summary>
    public static void TextTip(Transform parent, string content, float fTime = 1f)
    {
        UIManager.Instance.OpenUI<AddLingTip>(delegate (AddLingTip obj)
        {
            obj.InitData(content, Color.red, 40, 80, fTime, 0f);
            // Assigning parent also keeps the world transform, hence the resets below.
            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
        });
    }

    /// <summary>
    /// 吸灵 Tip
    /// </summary>
    public static void TextTipForXiLing(Transform parent, string content)
    {
        UIManager.Instance.OpenUI<AddLingTip>(delegate (AddLingTip obj)
        {
            obj.InitData(content, Color.red, 30, 20, 0.6f, 0f);
            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
        });
    }

    /// <summary>
    /// 将UGUI元素屏幕坐标转化为世界坐标(碰撞物体用的，与PC上正交相机、透视相机都无关)
    /// </summary>
    public static Vector3 UGUIPosToWorldPos(Canvas canvas, Transform tra)
    {
        Vector3 screenPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, tra.position);
        // The depth is the z distance from the main camera to the element, so the result lies in
        // the element's z plane. For example, a camera at z -10 and an element at z 0 give a depth
        // of 10.
        screenPos.z = Mathf.Abs(Camera.main.transform.position.z - tra.position.z);
        return Camera.main.ScreenToWorldPoint(screenPos);
    }


    /// <summary>
    /// 将世界坐标转为UGU锚点坐标(与PC上正交相机、透视相机都无关)
    /// </summary>
    public static Vector2 WorldPosToUGUIanchoredPos(Canvas canvas, Transform tra)
    {
        Vector2 mPos;
        // The point is projected to screen space through Camera.main, then mapped into the canvas
        // rect's local space via canvas.worldCamera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Camera.main.WorldToScreenPoint(tra.position), canvas.worldCamera, out mPos);
        return mPos;
    }
}
