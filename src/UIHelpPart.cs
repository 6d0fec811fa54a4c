using UnityEngine;

/// <summary>
/// The chest-opening effect: shown at a world position, it removes itself once played.
/// </summary>
public class UIHelpPart : MonoBehaviour
{
    public float PlayTime = 1f;

    public static void PlayTeXiaoBaoXiangOpenTexiao(Vector3 pos)
    {
        GameObject obj = ResPool.GetGameObject("Prefabs/TeXiao/TeXiaoBaoXiangOpen");
        if (obj != null)
        {
            obj.transform.position = pos;
        }
    }

    void Start()
    {
        Destroy(gameObject, PlayTime);
    }
}
