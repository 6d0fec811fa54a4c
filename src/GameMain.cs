using UnityEngine;

/// <summary>
/// The scene's start: loads the tables, then the user data and the background music.
/// </summary>
public class GameMain : MonoBehaviour
{
    void Start()
    {
        ConfigManager.Instance.InitConfig(() =>
        {
            LogicMianUIPart.Instane.InitUserData();
            Audio.PlayMusic(SoundType.bg1);
        });
    }
}
