// The host's part, which Unity's editor and player do for the real game: it builds the scene and
// the prefabs that the scripts load by path, wires their fields as the editor would, and runs the
// player loop. Tests reuse Setup and Run.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float FrameTime = 1f / 30;
    static bool ready;

    /// <summary>Registers the prefabs and the scene (build index 0), once.</summary>
    public static void Setup()
    {
        if (ready) return;
        ready = true;
        Engine.AddPrefab("Prefabs/UI/AddLingTip", AddLingTipPrefab);
        Engine.AddPrefab("Prefabs/UI/CostZuanPart", CostZuanPartPrefab);
        Engine.AddPrefab("Prefabs/UI/LevelUpBaoXiangPart", LevelUpBaoXiangPartPrefab);
        Engine.AddPrefab("Prefabs/UI/YaoItem", YaoItemPrefab);
        Engine.AddPrefab("Prefabs/TeXiao/TeXiaoBaoXiangOpen", () => Add<UIHelpPart>(null, "TeXiaoBaoXiangOpen").gameObject);
        Engine.AddScene(BuildScene);
    }

    /// <summary>Steps the player loop for that much game time.</summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < Mathf.RoundToInt(seconds / FrameTime); i++) Engine.Step(FrameTime);
    }

    static void Main()
    {
        Setup();
        SceneManager.LoadScene(0, LoadSceneMode.Single);
        Run(3);
    }

    public static void BuildScene()
    {
        new GameObject("GameMain", typeof(GameMain));
        var audio = new GameObject("Audio", typeof(Audio)).GetComponent<Audio>();
        audio.bg1 = new AudioClip { name = "bg1" };
        audio.bg2 = new AudioClip { name = "bg2" };
        audio.btn = new AudioClip { name = "btn" };
        audio.monstersound = new AudioClip { name = "monstersound" };
        audio.danyaohecheng = new AudioClip { name = "danyaohecheng" };
        audio.leisheng = new AudioClip { name = "leisheng" };
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraScale));
        camera.transform.position = new Vector3(0, 0, -10);
        camera.GetComponent<Camera>().fieldOfView = 60;
        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        new GameObject("ReloadSceneOnKeyDown", typeof(ReloadSceneOnKeyDown));
    }

    /// <summary>A UI object with a T under parent.</summary>
    public static T Add<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform), typeof(T));
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go.GetComponent<T>();
    }

    static GameObject AddLingTipPrefab()
    {
        var tip = Add<AddLingTip>(null, "AddLingTip");
        tip.LabTips = Add<Text>(tip.gameObject, "LabTips");
        tip.LabTips.gameObject.AddComponent<Outline>().enabled = false;
        tip.Bg = Add<Image>(tip.gameObject, "Bg");
        tip.Bg.gameObject.SetActive(false);
        return tip.gameObject;
    }

    static GameObject CostZuanPartPrefab()
    {
        var part = Add<CostZuanPart>(null, "CostZuanPart");
        part.LabReward = Add<Text>(part.gameObject, "LabReward");
        part.LabCost = Add<Text>(part.gameObject, "LabCost");
        part.BtnClose = Add<Button>(part.gameObject, "BtnClose");
        part.BtnCostZuan = Add<Button>(part.gameObject, "BtnCostZuan");
        part.BtnFree = Add<Button>(part.gameObject, "BtnFree");
        return part.gameObject;
    }

    static GameObject LevelUpBaoXiangPartPrefab()
    {
        var part = Add<LevelUpBaoXiangPart>(null, "LevelUpBaoXiangPart");
        part.LabReward = Add<Text>(part.gameObject, "LabReward");
        part.LabTip = Add<Text>(part.gameObject, "LabTip");
        part.BtnClose = Add<Button>(part.gameObject, "BtnClose");
        return part.gameObject;
    }

    static GameObject YaoItemPrefab()
    {
        var item = Add<YaoItem>(null, "YaoItem");
        item.ImgYao = Add<Image>(item.gameObject, "ImgYao");
        var icon = item.ImgYao.gameObject;
        icon.AddComponent<BoxCollider>().size = new Vector3(150, 150, 10);
        icon.AddComponent<ColliderEvent>();
        icon.AddComponent<DragEvent>();
        item.Btn = icon.AddComponent<Button>();
        item.ImgTxt = Add<Image>(item.gameObject, "ImgTxt");
        item.TextLevel = Add<Text>(item.gameObject, "TextLevel");
        item.ObjTeXiao = Add<RectTransform>(item.gameObject, "ObjTeXiao").gameObject;
        item.ObjTeXiao.SetActive(false);
        return item.gameObject;
    }
}
