using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Timeline;

/// <summary>
/// Carries the flip flags for a timeline clip. The values edited are the ones on the clip's
/// template.
/// </summary>
[System.Serializable]
public class SpineSkeletonFlipBehaviour : PlayableBehaviour
{
    //Change these properties as desired
    public bool flipX;
    public bool flipY;
}

[System.Serializable]
public class SpineSkeletonFlipClip : PlayableAsset, ITimelineClipAsset
{
    //This is very important. Without it, this clip won't be able to access properties on the template component (because it will just make a clone of the template every time it evaluates)
    public SpineSkeletonFlipBehaviour template = new SpineSkeletonFlipBehaviour ();
    /// <summary>
    /// None means the clip supports no blending, looping, speed change or extrapolation.
    /// </summary>
    public ClipCaps clipCaps
    {
        get { return ClipCaps.None; }
    }

    //The important part here is to pass the desired Behaviour as template argument to ScriptPlayable<>.Create.
    public override Playable CreatePlayable (PlayableGraph graph, GameObject owner)
    {
        return ScriptPlayable<SpineSkeletonFlipBehaviour>.Create (graph, template, 0);
    }
}

public class Test : MonoBehaviour
{
    public class TestData
    {
        public int id;
        public string name;
    }
    public class DicTestData
    {
        public string name;
        public Dictionary<int, TestData> dic;
    }
    // Start is called before the first frame update
    void Start()
    {
        List<TestData> array = JsonConvert.DeserializeObject<List<TestData>>("[{\"id\":1,\"name\":\"a\"},{\"id\":2,\"name\":\"b\"}]");
        for (int i = 0; i < array.Count; i++)
        {

        }

        // The keys are unquoted numbers. Json.NET accepts unquoted property names and converts
        // them to the int keys.
        Dictionary<int, TestData> dic1 = JsonConvert.DeserializeObject<Dictionary<int, TestData>>("{1:{\"id\":1,\"name\":\"a\"},2:{\"id\":2,\"name\":\"b\"}}");
        foreach (KeyValuePair<int, TestData> item in dic1)
        {
            Debug.LogError(item.Value.name);
        }

        Dictionary<int, TestData> dic = new Dictionary<int, TestData>();
        dic.Add(1, new TestData
        {
            id = 1,
            name = "a"
        });
        dic.Add(2, new TestData
        {
            id = 2,
            name = "b"
        });

        DicTestData  data = new DicTestData();
        data.name = "aa";
        data.dic = dic;


        string str = JsonConvert.SerializeObject(dic1);
        string str2 = "{\"MonsterId\":2,\"CutProcess\":2100,\"YaoDic\":{\"YaoSite\":1001},\"CurLingJing\":14030,\"Money\":500,\"NextYaoId\":1000,\"YaoBaoXiangList\":[]}";
        // Property names in str2 must match UserData members. By default, Json.NET ignores names
        // that have no matching member.
        UserData userData = JsonConvert.DeserializeObject<UserData>(str2);
        Debug.LogError(userData.MonsterId);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
