/*
 * Checks the config tables, the resource pool, UIHelper and the flip clip against the data that
 * World.Start loads. Monster rows are read through MonsterConfig, and their derived lists, maps
 * and cost objects are compared with expected values. Unknown ids are expected to give null. The
 * flip clip test runs without World.Start, since it only builds a playable from a template.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    [Fact]
    public void AMonsterRowParsesItsListsAndMaps()
    {
        World.Start();
        var row = MonsterConfig.Instance.GetMonsterVoById(1);
        // Row 1's rate and type fields become id-to-value maps, and its other fields become
        // ordered lists.
        Assert.Equal(new Dictionary<int, int> { { 20, 5 }, { 50, 6 } }, row.RateDic);
        Assert.Equal(new Dictionary<int, int> { { 30, 1 }, { 100, 2 } }, row.GuaiwutypeDic);
        Assert.Equal(new[] { 1, 2, 3 }, row.CishuList);
        Assert.Equal(new[] { "钻石x10", "灵境x100" }, row.JianglishuomingList);
        Assert.Equal(new[] { 1, 10, 5 }, row.JiangliList);
        Assert.Equal(new[] { 2, 1 }, row.Jiangli01List);
        Assert.Equal(new[] { "灵气来了", "" }, row.HanHuaList);
        // Row 1 has two cost options, costing 10 and 20.
        var costs = row.ZSCosts;
        Assert.Equal(("双倍产出", 10, 1001, 2, 0), (costs[0].zsshuoming, costs[0].zsxiaohao, costs[0].zsgongneng_id, costs[0].zsgongneng_count, costs[0].zsgongneng_type));
        Assert.Equal(("立即完成", 20, 5, 3, 1), (costs[1].zsshuoming, costs[1].zsxiaohao, costs[1].zsgongneng_id, costs[1].zsgongneng_count, costs[1].zsgongneng_type));
    }

    [Fact]
    public void EmptyMinusOneAndCommalessFieldsAddNothing()
    {
        World.Start();
        // Row 2's empty rate field gives an empty map, and its first cost has id, count and type
        // all 0.
        var emptyRate = MonsterConfig.Instance.GetMonsterVoById(2);
        Assert.Empty(emptyRate.RateDic);
        Assert.Equal(new Dictionary<int, int> { { 30, 1 }, { 100, 2 } }, emptyRate.GuaiwutypeDic);
        Assert.Equal((0, 0, 0), (emptyRate.ZSCosts[0].zsgongneng_id, emptyRate.ZSCosts[0].zsgongneng_count, emptyRate.ZSCosts[0].zsgongneng_type));
        var none = MonsterConfig.Instance.GetMonsterVoById(3);
        Assert.Empty(none.GuaiwutypeDic);
        Assert.Empty(none.RateDic);
        Assert.Empty(none.ZSCosts);
        // The expected map shows entries split on '|' and then on ','. The entry 30 has no comma
        // and adds nothing, so only 70 → 2 is kept.
        Assert.Equal(new Dictionary<int, int> { { 70, 2 } }, new MonsterVo { guaiwutype = "30|70,2" }.GuaiwutypeDic);
    }

    [Fact]
    public void TheConfigsLookUpByIdAndByFileOrder()
    {
        World.Start();
        Assert.Equal((1, 4, 3), (YaoConfig.Instance.GetDefaultYaoId(), YaoConfig.Instance.GetMaxYaoId(), MonsterConfig.Instance.GetMonsterMaxLevel()));
        // Guaiwu 1 has 1000 blood and skill 1 deals 250, so four such hits empty it.
        Assert.Equal((1000, 250), (GuaiWuConfig.Instance.GetGuaiWuVoForId(1).guaiwuxue, JiNengConfig.Instance.GetJiNengVoForId(1).jinengshanghai));
        Assert.Null(YaoConfig.Instance.GetYaoVoById(99));
        Assert.Null(MonsterConfig.Instance.GetMonsterVoById(99));
        Assert.Null(GuaiWuConfig.Instance.GetGuaiWuVoForId(99));
        Assert.Null(JiNengConfig.Instance.GetJiNengVoForId(99));
        // Day 8 lies past the seven check-in days.
        Assert.Null(QianDaoConfig.Instance.GetQianDaoVoByDay(8));
    }

    [Fact]
    public void ResPoolHandsOutCopiesOfWhatItCaches()
    {
        World.Start();
        // Each GetTexture call gives a separate object for the same path, each 110×110.
        var first = ResPool.GetTexture("Image/monster/yao01");
        var second = ResPool.GetTexture("Image/monster/yao01");
        Assert.NotSame(first, second);
        Assert.Equal((110, 110), (second.width, second.height));
        Assert.Null(ResPool.GetTexture("Image/monster/none"));
        Assert.Null(ResPool.GetGameObject("Prefabs/none"));
        // A prefab comes back as a new instance rather than the loaded asset, with LabTips a
        // direct child.
        var tip = ResPool.GetGameObject("Prefabs/UI/AddLingTip").GetComponent<AddLingTip>();
        Assert.NotSame(Resources.Load("Prefabs/UI/AddLingTip"), tip.gameObject);
        Assert.Same(tip.LabTips.transform.parent, tip.transform);
        Assert.Contains("\"id\": 1", ((TextAsset)ResPool.GetObject("Config/Yao")).text);
    }

    [Fact]
    public void UIHelperGraysImagesAndNamesNumbersOneToTen()
    {
        World.Start();
        var image = Program.Add<Image>(World.Canvas.gameObject, "Image");
        UIHelper.SetGrayImage(image, true);
        Assert.Equal(0.4f, image.color.a);
        UIHelper.SetGrayImage(image, false);
        Assert.Equal(1f, image.color.a);
        // 1 gives a Chinese numeral, while 11 is outside one to ten and gives an empty string.
        Assert.Equal(("一", ""), (UIHelper.GetChineseNum(1), UIHelper.GetChineseNum(11)));
    }

    [Fact]
    public void TheFlipClipMakesAPlayableHoldingTheTemplatesFlips()
    {
        var clip = new SpineSkeletonFlipClip();
        // Only flipX is set, so the behaviour copied into the playable must show flipX true, flipY
        // false and be a separate object.
        clip.template.flipX = true;
        var behaviour = ((ScriptPlayable<SpineSkeletonFlipBehaviour>)clip.CreatePlayable(new PlayableGraph(), null)).GetBehaviour();
        Assert.Equal((true, false), (behaviour.flipX, behaviour.flipY));
        Assert.NotSame(clip.template, behaviour);
        Assert.Equal(ClipCaps.None, clip.clipCaps);
    }
}
