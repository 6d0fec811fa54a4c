/*
 * Static UI helpers: fading an Image, building Resources paths for monster and potion art, and
 * turning small numbers into Chinese numerals.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHelper
{
    public static void SetGrayImage(Image img,bool gray)
    {
        if (img != null)
        {
            Color col = img.color;
            // Only alpha changes, to 0.4 when gray and back to 1 otherwise; the RGB tint is kept,
            // and a null Image is ignored.
            col.a = gray ? 0.4f : 1f;
            img.color = col;
        }
    }

    /// <summary>
    /// Both path helpers prefix the same folder, so "ui_x" becomes "Image/monster/ui_x".
    /// </summary>
    public static string GetMonsterPath(string res)
    {
        return "Image/monster/" + res;
    }

    public static string GetYaoPath(string res)
    {
        return "Image/monster/" + res;
    }

    public static string GetChineseNum(int iNum)
    {
        string strResult = "";
        // Covers 1 to 10 only; any other value, including 0 and negatives, returns the empty
        // string.
        switch(iNum)
        {
            case 1:
                strResult = "一";
                break;
            case 2:
                strResult = "二";
                break;
            case 3:
                strResult = "三";
                break;
            case 4:
                strResult = "四";
                break;
            case 5:
                strResult = "五";
                break;
            case 6:
                strResult = "六";
                break;
            case 7:
                strResult = "七";
                break;
            case 8:
                strResult = "八";
                break;
            case 9:
                strResult = "九";
                break;
            case 10:
                strResult = "十";
                break;
        }

        return strResult;
    }
}
