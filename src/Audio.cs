/*
 * Owns two AudioSource components, one looping for background music and one for one-shot effects,
 * and exposes them through static methods that all go through the last instance to run Awake. The
 * music and sound switches live in ConfigData.DefaultSystemSet and are saved on every change.
 * Turning music back on restarts whatever type was last passed to PlayMusic.
 */
using UnityEngine;
//声音组件声择
public class Audio : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Every static method dereferences it, so none may run before an Audio component
    /// has awoken, and a later Awake replaces the earlier instance.
    /// </summary>
    private static Audio Instance;

    public AudioClip bg1;
    public AudioClip bg2;
    public AudioClip btn;
    
    public AudioClip monstersound;
    public AudioClip danyaohecheng;
    public AudioClip leisheng;

    public float musicVolume;
    public float soundVolume;
    

    private AudioSource _backMusicSource;     //背景音乐组件
    private AudioSource _SoundSource;         //游戏音效组件
    void Awake()
    {
        Instance = this;
        // Music and effects use separate sources so that a one-shot effect never replaces or
        // interrupts the looping background clip.
        _backMusicSource = gameObject.AddComponent<AudioSource>();
        _backMusicSource.loop = true;
        _backMusicSource.playOnAwake = false;

        _SoundSource = gameObject.AddComponent<AudioSource>();
        _SoundSource.playOnAwake = false;
    }

    /// <summary>
    /// Stores the last type given to PlayMusic(SoundType). The OpenMusic setter reads it to restart
    /// the same track.
    /// </summary>
    private SoundType CurSoundType;

    public bool OpenMusic
    {
        get { return ConfigData.DefaultSystemSet.OpenMusic; }
        set
        {
            ConfigData.DefaultSystemSet.OpenMusic = value;
            // The new value is saved first. Playback then follows it: true restarts CurSoundType
            // from its beginning, and false stops the background source.
            LogicMianUIPart.SaveUseData();
            if (value)
            {
                PlayMusic(CurSoundType);
            }
            else
            {
                StopMusic();
            }
        }
    }

    public bool OpenSound
    {
        get { return ConfigData.DefaultSystemSet.OpenSound; }
        set
        {
            ConfigData.DefaultSystemSet.OpenSound = value;
            LogicMianUIPart.SaveUseData();
        }
    }

    void Start()
    {
    }

    private void PlayMusic(string musicPath)      //播放背景音乐
    {
        // Resources.Load returns null when nothing is found at the path, and the as-cast returns
        // null for an asset that is not a clip.
        AudioClip clip = Resources.Load(musicPath) as AudioClip;
        _backMusicSource.clip = clip;
        _backMusicSource.Play();
    }

    private void PlaySound(string soundPath)      //播放游戏音效
    {
        AudioClip clip = Resources.Load(soundPath) as AudioClip;
        _SoundSource.PlayOneShot(clip);
    }

    public static void PlaySountBtn()
    {
        // Only this button click consults OpenSound. PlaySound(SoundType) plays without checking
        // it.
        if(Instance.OpenSound)
           Instance._SoundSource.PlayOneShot(Instance.btn);
    }
    
    public static void StopMusic()
    {
        Instance._backMusicSource.Stop();
    }
    
    public static void PlaySound(SoundType type)
    {
        // Any type not listed below plays the button clip.
        AudioClip clip = Instance.btn; 
        switch (type)
        {
            case SoundType.monstersound:
                clip = Instance.monstersound;
                break;
            case SoundType.danyaohecheng:
                clip = Instance.danyaohecheng;
                break;
            case SoundType.leisheng:
                clip = Instance.leisheng;
                break;
        }
        Instance._SoundSource.PlayOneShot(clip);
    }
    /// <summary>
    /// Remembers the type so OpenMusic can resume it.
    /// </summary>
    public static void PlayMusic(SoundType type)
    {
        Instance.CurSoundType = type;
        // bg1 and bg2 both set the volume to 0.4. Any other type plays bg1 and leaves the volume
        // unchanged.
        AudioClip clip = Instance.bg1;
        switch (type)
        {
            case SoundType.bg1:
                Instance._backMusicSource.volume = 0.4f;
                clip = Instance.bg1;
                break;
            case SoundType.bg2:
                Instance._backMusicSource.volume = 0.4f;
                clip = Instance.bg2;
                break;
        }
        Instance._backMusicSource.clip = clip;
        Instance._backMusicSource.Play();
    }
}
