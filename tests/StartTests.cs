/*
 * Checks what a run sets up and how it restarts. World.Start loads the scene, the tables and the
 * default user data, and the tests read the results from the captured output, the configs,
 * LogicMianUIPart and the scene's Audio and Camera. A save survives a restart only through
 * keepSave, which keeps the PlayerPrefs file.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLoadsTheTablesTheDefaultsAndPlaysBg1()
    {
        World.Start();
        Assert.Contains("json加载开始", World.Output.ToString());
        Assert.Equal(3, MonsterConfig.Instance.GetMonsterMaxLevel());
        Assert.Equal(7, QianDaoConfig.Instance.QianDaoVoArray.Count);
        var user = LogicMianUIPart.Instane.CurUserData;
        // A fresh save starts from ConfigData's defaults.
        Assert.Equal((1, 10000L, 500L), (user.MonsterId, user.CurLingJing, user.Money));
        var music = GameObject.FindObjectOfType<Audio>().GetComponent<AudioSource>();
        Assert.Equal(("bg1", true, true, 0.4f), (music.clip.name, music.isPlaying, music.loop, music.volume));
    }

    [Fact]
    public void ASavedChangeIsWhatTheNextRunReads()
    {
        World.Start();
        // keepSave restarts with the same PlayerPrefs file, so the next run reads the saved 777.
        LogicMianUIPart.Instane.CurUserData.Money = 777;
        LogicMianUIPart.SaveUseData();
        World.Start(keepSave: true);
        Assert.Equal(777, LogicMianUIPart.Instane.CurUserData.Money);
    }

    [Theory]
    [InlineData(1024, 768, 67.5f)]
    [InlineData(1136, 640, 60f)]
    public void CameraScaleWidensTheViewOnScreensTallerThanThreeByTwo(int width, int height, float fieldOfView)
    {
        // For 1024×768 the aspect is 1.333, and 60 × 1.5 ÷ 1.333 gives the expected 67.5. 1136×640
        // is wider than 3:2 and stays at 60.
        World.Start(width, height);
        Assert.Equal(fieldOfView, Camera.main.fieldOfView, 3);
    }

    [Fact]
    public void PressingRReloadsTheScene()
    {
        World.Start();
        var camera = Camera.main;
        // Music is stopped first, so playing afterwards shows that the reloaded scene started it.
        GameObject.FindObjectOfType<Audio>().GetComponent<AudioSource>().Stop();
        Engine.PressKey(KeyCode.R);
        // SceneManager.LoadScene defers the reload to the start of the next frame, hence two steps
        // before the old camera is gone.
        World.Step();
        World.Step();
        Assert.True(camera == null);
        Assert.Equal(67.5f, Camera.main.fieldOfView, 3);
        Assert.True(GameObject.FindObjectOfType<Audio>().GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void AUiPointTurnedToWorldSpaceAndBackLandsWhereItStarted()
    {
        World.Start();
        var canvas = GameObject.FindObjectOfType<Canvas>();
        var point = Program.Add<RectTransform>(canvas.gameObject, "Point");
        point.localPosition = new Vector3(120, -80, 0);
        var world = new GameObject("World").transform;
        // The world position must differ from the UI one, yet the round trip lands back on (120,
        // −80) to 2 decimals.
        world.position = UISuper.UGUIPosToWorldPos(canvas, point);
        Assert.NotEqual(point.position.x, world.position.x);
        var back = UISuper.WorldPosToUGUIanchoredPos(canvas, world);
        Assert.Equal(120, back.x, 2);
        Assert.Equal(-80, back.y, 2);
    }

    [Fact]
    public void TheJsonCheckScriptLogsABAndTwo()
    {
        World.Start();
        int mark = World.Output.ToString().Length;
        // The Test component runs in the next frame and prints a, b and 2 after mark.
        new GameObject("Test", typeof(Test));
        World.Step();
        Assert.Equal(new[] { "a", "b", "2" }, World.Printed(mark));
    }
}
