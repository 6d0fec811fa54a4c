using System;
using UnityEngine;

public class CameraScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // 来让屏幕宽高是640x960为例，屏幕尺寸为:1136x640，那么他的重新适配过程是这样的：
//    如果让高度是1960，那么宽度应该是1960/640*1136=3478，这样的话我们只有让宽度调整到比3478小才不会黑边。
//    如果让宽度是640，那么高度应该是：640/1136*640=360.6，这样的话我们让高度只要比360大就不会黑边了。
//    比较1和2，得出结论__把宽度调整为640后计算出来的高度大于原本高度，所以应该吧 宽度调整为640，高度就是round(640/1136*640) = 360

        // 以适配iphone6为基准
        int baseW = 960;
        int baseH = 640;
  
        //取得显示设置分辨率(应用程序运行时的屏幕的当前分辨率)
        int deviceWidth = Screen.width;
        int deviceHeight = Screen.height;

        int calRatioHeight;   // 计算出的高 
        // This branch applies when the screen is taller than 3:2. For example, 1024x768 gives
        // 768/1024 = 0.75 > 0.667, so the height is 960/1024*768 = 720.
        if ((Convert.ToSingle(deviceHeight) / deviceWidth > Convert.ToSingle(baseH) / baseW))
        {//需要调整高度
            calRatioHeight = Mathf.RoundToInt(Convert.ToSingle(baseW) / deviceWidth * deviceHeight);
        }
        else
        {
            //按照宽度进行适配 
            calRatioHeight = baseH;
        }
        Camera camera = GetComponent<Camera>();
        float scale = calRatioHeight / (float)baseH;
        // With 720, the scale is 720/640 = 1.125, which widens the view. Wider screens get scale 1
        // and keep the inspector value.
        camera.fieldOfView = camera.fieldOfView * scale;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
