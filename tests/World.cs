using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine and the game's singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene as a new run of the program and hands it pointer events.</summary>
static class World
{
    public static StringWriter Output;
    static readonly string defaults = JsonConvert.SerializeObject(ConfigData.DefaultUserData);

    /// <summary>A new run: fresh defaults, a new empty save unless keepSave, the scene loaded and
    /// one frame run.</summary>
    public static void Start(int width = 1024, int height = 768, bool keepSave = false)
    {
        Program.Setup();
        if (!keepSave) Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        ConfigData.DefaultUserData = JsonConvert.DeserializeObject<UserData>(defaults);
        ConfigData.DefaultSystemSet = null;
        LogicMianUIPart.Instane.CurUserData = null;
        (Screen.width, Screen.height) = (width, height);
        Output = new StringWriter();
        Console.SetOut(Output);
        Console.SetError(Output);
        SceneManager.LoadScene(0, LoadSceneMode.Single);
        Step();
    }

    public static void Step() => Engine.Step(Program.FrameTime);

    /// <summary>What was printed since mark.</summary>
    public static string[] Printed(int mark) =>
        Output.ToString().Substring(mark).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

    public static bool Click(Component target) =>
        ExecuteEvents.Execute(target.gameObject, new PointerEventData(), ExecuteEvents.pointerClickHandler);

    public static Transform Canvas => GameObject.FindObjectOfType<Canvas>().transform;
}
