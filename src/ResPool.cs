/*
 * Loads assets from Resources by path and keeps each successfully loaded original in a static
 * dictionary keyed by path. Textures, GameObjects and plain Objects have separate caches, so one
 * path can sit in more than one. Every call returns a fresh Instantiate copy of the original. A
 * path that fails to load is logged and not cached, so the next call tries Resources.Load again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResPool
{
    static Dictionary<string, Texture2D> TexDic = new Dictionary<string, Texture2D>();
    static Dictionary<string, GameObject> GameObjectDic = new Dictionary<string, GameObject>();
    static Dictionary<string, Object> ObjectDic = new Dictionary<string, Object>();

    public static Texture2D GetTexture(string path)
    {
        Texture2D tex = null;
        if (!TexDic.TryGetValue(path,out tex))
        {
            // The as cast turns an asset of another type at this path into null, which is then
            // handled like a missing asset.
            tex = Resources.Load(path) as Texture2D;
            if (tex != null)
            {
                TexDic[path] = tex;
            }
            else
            {
                Debug.LogError("资源不存在：" + path);
            }
        }

        if(tex == null)
        {
            Debug.LogError("资源不存在：" + path);
            return null;
        }

        // The caller owns this copy; callers never receive the cached original.
        return MonoBehaviour.Instantiate(tex);
    }
    public static GameObject GetGameObject(string path)
    {
        GameObject obj = null;
        if (!GameObjectDic.TryGetValue(path, out obj))
        {
            obj = Resources.Load(path) as GameObject;
            if(obj != null)
            {
                GameObjectDic[path] = obj;
            }
            else
            {
                Debug.LogError("资源不存在：" + path);
            }
        }
 
        if (obj == null)
        {
            Debug.LogError("资源不存在：" + path);
            return null;
        }

        return MonoBehaviour.Instantiate(obj);
    }

    public static Object GetObject(string path)
    {
        Object obj = null;
        if (!ObjectDic.TryGetValue(path, out obj))
        {
            obj = Resources.Load(path);
            if (obj != null)
            {
                ObjectDic[path] = obj;
            }
            else
            {
                Debug.LogError("资源不存在：" + path);
            }
        }

        if (obj == null)
        {
            Debug.LogError("资源不存在：" + path);
            return null;
        }

        return MonoBehaviour.Instantiate(obj);
    }

    /// <summary>
    /// Empties only the texture cache; GameObject and Object entries stay.
    /// </summary>
    public void Clear()
    {
        TexDic.Clear();
    }
}
