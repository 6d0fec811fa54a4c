/*
 * Drives game features end to end through the World helper. Every test starts a fresh run with
 * World.Start and reaches the game through its singletons (LogicMianUIPart.Instane,
 * UIManager.Instance and the config Instances). It then advances time with Program.Run or
 * World.Step and asserts on component state, saved PlayerPrefs text or printed lines. Screens come
 * from UIManager.OpenUI, whose callback receives the new object, or are assembled by hand as in
 * NewDevil. Pointer input goes through ExecuteEvents, by World.Click or by Drag's begin, drag,
 * frame and end sequence.
 */
using System.Collections.Generic;
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    [Fact]
    public void TheEighthCheckInStartsWeekTwo()
    {
        World.Start();
        var logic = LogicMianUIPart.Instane;
        // A fresh save has no check-in today, and the next one would be day 1 of type 0.
        Assert.Equal((false, 1, 0), (logic.IsTodayQianDao(), logic.GetQianDaoDay(), logic.GetQianDaoType()));
        for (int day = 1; day <= 7; day++) logic.QianDao(day);
        Assert.Equal((true, 7), (logic.IsTodayQianDao(), logic.GetQianDaoDay()));
        // The eighth check-in rolls the week: QianDaoWeek goes from 0 to 1, the list restarts with
        // this single entry, and the type becomes 1. The save under UsreId already holds the new
        // week.
        logic.QianDao(8);
        Assert.Equal((1, 1, 1), (logic.CurUserData.QianDaoWeek, logic.CurUserData.QianDaoList.Count, logic.GetQianDaoType()));
        Assert.Contains("\"QianDaoWeek\":1", PlayerPrefs.GetString(logic.UsreId));

        // The first entry of a reward list is a goods id that ConfigData.GetGoodsVo resolves; an
        // unknown id such as 99 gives null.
        var reward = QianDaoConfig.Instance.GetQianDaoVoByDay(1);
        Assert.Equal(new[] { 1, 10 }, reward.jiangli01s);
        Assert.Equal(new[] { 2, 1 }, reward.jiangli02s);
        Assert.Equal("钻石", ConfigData.GetGoodsVo(reward.jiangli01s[0]).name);
        Assert.Null(ConfigData.GetGoodsVo(99));
    }

    [Fact]
    public void AFullWeekCheckedInBeforeTodayGivesDayZero()
    {
        World.Start();
        var logic = LogicMianUIPart.Instane;
        // day − 8 for days 1 to 7 gives the dates from seven days ago to yesterday. A full week
        // ending yesterday reads as day 0, not 8, and today counts as not checked in.
        for (int day = 1; day <= 7; day++) logic.CurUserData.QianDaoList.Add(System.DateTime.Now.Date.AddDays(day - 8).ToString());
        Assert.Equal((0, false), (logic.GetQianDaoDay(), logic.IsTodayQianDao()));
    }

    [Fact]
    public void MusicAndSoundPlayTheirClips()
    {
        World.Start();
        var audio = GameObject.FindObjectOfType<Audio>();
        var music = audio.GetComponent<AudioSource>();
        Audio.PlayMusic(SoundType.bg2);
        Assert.Equal("bg2", music.clip.name);
        // mark is the output length so far, so Printed returns only the lines from the three sound
        // calls. The last word of each line is compared.
        int mark = World.Output.ToString().Length;
        Audio.PlaySound(SoundType.leisheng);
        Audio.PlaySound(SoundType.bg1);
        Audio.PlaySountBtn();
        Assert.Equal(new[] { "leisheng", "btn", "btn" }, World.Printed(mark).Select(l => l.Split(' ').Last()));

        // Turning music off stops the source and leaves the user's PlayerPrefs entry non-empty.
        // Turning it back on resumes the same bg2 clip.
        audio.OpenMusic = false;
        Assert.False(music.isPlaying);
        Assert.NotEqual("", PlayerPrefs.GetString(LogicMianUIPart.Instane.UsreId));
        audio.OpenMusic = true;
        Assert.Equal(("bg2", true), (music.clip.name, music.isPlaying));
    }

    [Fact]
    public void ATipRisesThenRemovesItself()
    {
        World.Start();
        UISuper.TextTip(World.Canvas, "tip", 1f);
        var tip = GameObject.FindObjectOfType<AddLingTip>();
        Assert.Equal(("tip", Color.red, 40), (tip.LabTips.text, tip.LabTips.color, tip.LabTips.fontSize));
        Assert.Same(World.Canvas, tip.transform.parent);
        // Halfway through its second, the tip has risen to between 10 and 70 on y. By 1.2 s it has
        // destroyed itself, which the == null check detects.
        Program.Run(0.5f);
        Assert.InRange(tip.transform.localPosition.y, 10, 70);
        Program.Run(0.7f);
        Assert.True(tip == null);

        // The XiLing tip takes no duration and is gone within 0.7 s.
        UISuper.TextTipForXiLing(World.Canvas, "-50");
        tip = GameObject.FindObjectOfType<AddLingTip>();
        Assert.Equal(("-50", Color.red, 30), (tip.LabTips.text, tip.LabTips.color, tip.LabTips.fontSize));
        Program.Run(0.7f);
        Assert.True(tip == null);

        UISuper.TextTipForLingJing(World.Canvas, "+100", 1f);
        tip = GameObject.FindObjectOfType<AddLingTip>();
        Assert.Equal((Color.white, 58, true), (tip.LabTips.color, tip.LabTips.fontSize, tip.LabTips.GetComponent<Outline>().enabled));
        tip.OpenBg();
        Assert.True(tip.Bg.gameObject.activeSelf);
    }

    [Fact]
    public void CachedScreensAreHiddenAndShownAgainOthersAreDestroyed()
    {
        World.Start();
        CostZuanPart first = null, again = null;
        // CostZuanPart is kept on close: CloseUI only hides it, and the next OpenUI hands back the
        // same object, active again.
        UIManager.Instance.OpenUI<CostZuanPart>(p => first = p);
        Assert.Same(World.Canvas, first.transform.parent);
        UIManager.Instance.CloseUI(UIDefine.CostZuanPart);
        Assert.False(first.gameObject.activeSelf);
        UIManager.Instance.OpenUI<CostZuanPart>(p => again = p);
        Assert.Same(first, again);
        Assert.True(again.gameObject.activeSelf);

        AddLingTip tip1 = null, tip2 = null;
        // AddLingTip is not kept: each OpenUI makes a new one, and CloseUI destroys the newer tip2
        // while tip1 survives.
        UIManager.Instance.OpenUI<AddLingTip>(t => tip1 = t);
        UIManager.Instance.OpenUI<AddLingTip>(t => tip2 = t);
        Assert.NotSame(tip1, tip2);
        UIManager.Instance.CloseUI(UIDefine.AddLingTip);
        Assert.True(tip2 == null && tip1 != null);
    }

    [Fact]
    public void TheCostPanelShowsAnOptionRaisesItAndClosesBeforeItsCallback()
    {
        World.Start();
        var row = MonsterConfig.Instance.GetMonsterVoById(1);
        CostZuanPart part = null;
        bool closedFirst = false;
        // The InitPart callback records whether the panel was already hidden when it ran.
        UIManager.Instance.OpenUI<CostZuanPart>(p => { part = p; p.InitPart(row, () => closedFirst = !p.gameObject.activeSelf); });
        // Which option is shown isn't fixed, so it is found by matching LabCost's text to a
        // zsxiaohao. Row 1's costs are 10 and 20.
        var shown = row.ZSCosts.Single(c => c.zsxiaohao.ToString() == part.LabCost.text);
        Assert.Equal(shown.zsshuoming, part.LabReward.text);
        ZSCost raised = null;
        // ActionCost is set after InitPart. The click must pass it the very ZSCost that is shown.
        part.ActionCost = c => raised = c;
        // A frame runs first, so the click comes after the panel's first update.
        World.Step();
        World.Click(part.BtnCostZuan);
        Assert.Same(shown, raised);
        World.Click(part.BtnClose);
        Assert.True(closedFirst);
    }

    [Fact]
    public void TheLevelUpPanelShowsItsTextsAndClosesBeforeItsCallback()
    {
        World.Start();
        LevelUpBaoXiangPart part = null;
        bool closedFirst = false;
        UIManager.Instance.OpenUI<LevelUpBaoXiangPart>(p => { part = p; p.InitPart(MonsterConfig.Instance.GetMonsterVoById(1), () => closedFirst = !p.gameObject.activeSelf); });
        // The reward text is row 1's two JianglishuomingList entries, each followed by a newline.
        Assert.Equal(("升级奖励", "钻石x10\n灵境x100\n"), (part.LabTip.text, part.LabReward.text));
        World.Step();
        World.Click(part.BtnClose);
        Assert.True(closedFirst);
    }

    /// <summary>
    /// Builds a Devil under the canvas by hand, giving every image, the tip anchor and the
    /// MonsterItem their own child objects.
    /// </summary>
    static Devil NewDevil()
    {
        var devil = Program.Add<Devil>(World.Canvas.gameObject, "Devil");
        devil.ImageBlood = Program.Add<Image>(devil.gameObject, "ImageBlood");
        devil.ImageClick = Program.Add<Image>(devil.gameObject, "ImageClick");
        devil.ObjTextTip = Program.Add<RectTransform>(devil.gameObject, "ObjTextTip");
        devil.Monster = Program.Add<MonsterItem>(devil.gameObject, "Monster");
        devil.Monster.ImgMonster = Program.Add<Image>(devil.Monster.gameObject, "ImgMonster");
        return devil;
    }

    [Fact]
    public void TheMonsterDropsInDrainsEveryTwoSecondsAndDiesOnce()
    {
        World.Start();
        var devil = NewDevil();
        var drains = new List<long>();
        var deaths = new List<int>();
        int hurts = 0;
        devil.ActionDevilXiLing = drains.Add;
        devil.ActionDevilDead = deaths.Add;
        devil.ActionHurt = () => hurts++;
        // Monster 1 starts at full blood at y 2000, facing front.
        devil.InirPart(1);
        Assert.Equal((1f, 2000f), (devil.ImageBlood.fillAmount, devil.transform.localPosition.y));
        Assert.Equal(("xilingguai", "xilingguai_zhengmian"), (devil.Monster.ImgMonster.sprite.name, devil.Monster.CurAnimation));
        // It has dropped to y 0 by 0.6 s. At 4.9 s it faces back but has not drained. The first
        // drain of 50 comes by 5.3 s and a second one two seconds later.
        Program.Run(0.6f);
        Assert.Equal(0f, devil.transform.localPosition.y);
        Program.Run(4.3f);
        Assert.Empty(drains);
        Assert.Equal("xilingguai_beimian", devil.Monster.CurAnimation);
        Program.Run(0.4f);
        Assert.Equal(new long[] { 50 }, drains);
        var tip = GameObject.FindObjectOfType<AddLingTip>();
        Assert.Equal(("-50", devil.ObjTextTip), (tip.LabTips.text, tip.transform.parent));
        Program.Run(2f);
        Assert.Equal(2, drains.Count);

        World.Click(devil.ImageClick);
        Assert.Equal(1, hurts);
        // With 1000 blood, 250 damage leaves 750 / 1000 = 0.75. Another 750 reaches 0 and kills
        // it. The later Hurt(100) adds no second death.
        devil.Hurt(250);
        Assert.Equal(0.75f, devil.ImageBlood.fillAmount);
        devil.Hurt(750);
        devil.Hurt(100);
        Assert.Equal(new[] { 1 }, deaths);
        Assert.False(devil.gameObject.activeSelf);
    }

    /// <summary>
    /// Opens a YaoItem through UIManager, fills it from YaoConfig with a site of this id and type,
    /// and places it at x.
    /// </summary>
    static YaoItem NewPotion(int id, CreateYaoType type, float x)
    {
        YaoItem item = null;
        UIManager.Instance.OpenUI<YaoItem>(i =>
        {
            item = i;
            i.InitData(YaoConfig.Instance.GetYaoVoById(id), new YaoSite { id = id, Type = (int)type });
            i.transform.localPosition = new Vector3(x, 0, 0);
        });
        return item;
    }

    /// <summary>Drags the potion's icon onto the target's and lets go after a frame.</summary>
    static bool Drag(YaoItem item, YaoItem onto)
    {
        // The pointer sits on the target icon's world position, so the drop lands on it. taken is
        // what Execute reports for the begin-drag event.
        var pointer = new PointerEventData { position = onto.ImgYao.transform.position };
        var icon = item.ImgYao.gameObject;
        bool taken = ExecuteEvents.Execute(icon, pointer, ExecuteEvents.beginDragHandler);
        ExecuteEvents.Execute(icon, pointer, ExecuteEvents.dragHandler);
        World.Step();
        ExecuteEvents.Execute(icon, pointer, ExecuteEvents.endDragHandler);
        return taken;
    }

    [Fact]
    public void APotionDroppedOnTheSameIdMergesAndOnAnotherSlidesBack()
    {
        World.Start();
        // a and b share id 1, while c has id 2; they stand at x −215, 0 and 215.
        YaoItem a = NewPotion(1, CreateYaoType.DanLu, -215), b = NewPotion(1, CreateYaoType.DanLu, 0), c = NewPotion(2, CreateYaoType.DanLu, 215);
        World.Step();
        Assert.Equal(("yao01", "ui_dengji01", true), (a.ImgYao.sprite.name, a.ImgTxt.sprite.name, a.TextLevel.enabled));
        Assert.Equal(110f, ((RectTransform)a.ImgYao.transform).sizeDelta.x);
        var merges = new List<(YaoItem, YaoItem)>();
        a.RemoveYao = (dragged, target) => merges.Add((dragged, target));
        var drag = a.ImgYao.GetComponent<DragEvent>();
        int begins = 0, moves = 0;
        // The original begin handler is still called inside the wrapper, so counting doesn't
        // change the drag.
        var begin = drag.OnBeginDragYao;
        drag.OnBeginDragYao = go => { begins++; begin(go); };
        drag.OnDragYao += go => moves++;
        // Dropping on a potion of the same id reports (dragged, target) to RemoveYao.
        Drag(a, b);
        Assert.Equal(new[] { (a, b) }, merges);
        Assert.Equal((1, 1), (begins, moves));

        // Dropping on another id reports nothing, and within 0.6 s a's icon is back at local x 0.
        Drag(a, c);
        Program.Run(0.6f);
        Assert.Single(merges);
        Assert.Equal(0f, a.ImgYao.transform.localPosition.x);
    }

    [Fact]
    public void AChestOpensInPlaceOnce()
    {
        World.Start();
        var chest = NewPotion(3, CreateYaoType.BaoXiang, 0);
        World.Step();
        Assert.Equal(("ui_baoxiang01", false, false), (chest.ImgYao.sprite.name, chest.TextLevel.enabled, chest.ImgTxt.enabled));
        // The first click opens the chest in place as DanLu potion 3, with its effect on and a
        // UIHelpPart shown. A second click returns false, and the UIHelpPart is gone within 1.2 s.
        Assert.True(World.Click(chest.Btn));
        Assert.Equal(((int)CreateYaoType.DanLu, "yao03", true), (chest.CurSite.Type, chest.ImgYao.sprite.name, chest.ObjTeXiao.activeSelf));
        Assert.True(GameObject.FindObjectOfType<UIHelpPart>() != null);
        Assert.False(World.Click(chest.Btn));
        Program.Run(1.2f);
        Assert.True(GameObject.FindObjectOfType<UIHelpPart>() == null);
    }

    [Fact]
    public void ErrorPathsLeaveThingsAsTheyWere()
    {
        World.Start();
        CostZuanPart part = null;
        // Monster 3 has no costs, so both buttons stay hidden and the reward text stays empty,
        // even with a null callback.
        UIManager.Instance.OpenUI<CostZuanPart>(p => { part = p; p.InitPart(MonsterConfig.Instance.GetMonsterVoById(3), null); });
        Assert.Equal((false, false, ""), (part.BtnCostZuan.gameObject.activeSelf, part.BtnFree.gameObject.activeSelf, part.LabReward.text));

        var chest = NewPotion(1, CreateYaoType.BaoXiangS, 0);
        var other = NewPotion(1, CreateYaoType.DanLu, 215);
        World.Step();
        // A BaoXiangS chest doesn't take the drag, and its icon stays at the canvas's x.
        Assert.False(Drag(chest, other));
        Assert.Equal(0f, chest.ImgYao.transform.position.x - World.Canvas.position.x);

        var audio = GameObject.FindObjectOfType<Audio>();
        audio.OpenSound = false;
        int mark = World.Output.ToString().Length;
        Audio.PlaySountBtn();
        Assert.Empty(World.Printed(mark));
    }
}
