using UnityEngine;

//主界面
public class MainUIPart : MonoBehaviour
{
}
