using UnityEngine;

/// <summary>
/// Small helpers for the scene and prefab builders: blank placeholder objects with names and tags.
/// </summary>
public static class Build
{
    public static GameObject Object(string name, GameObject parent, string tag = null)
    {
        GameObject obj = new GameObject(name);
        if (tag != null)
        {
            obj.tag = tag;
        }
        if (parent != null)
        {
            obj.transform.SetParent(parent.transform, false);
        }
        return obj;
    }

    public static GameObject Object(string name, GameObject parent, string tag, float x, float y, float z)
    {
        GameObject obj = Object(name, parent, tag);
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    public static tk2dUIItem Button(string name, GameObject parent)
    {
        return Object(name, parent).AddComponent<tk2dUIItem>();
    }

    public static tk2dTextMesh Label(string name, GameObject parent)
    {
        return Object(name, parent).AddComponent<tk2dTextMesh>();
    }

    public static tk2dSprite Sprite(string name, GameObject parent)
    {
        return Object(name, parent).AddComponent<tk2dSprite>();
    }

    public static GameObject Inactive(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// An object with a sphere collider: a body part, a surface or a trigger zone.
    /// </summary>
    public static GameObject Sphere(string name, GameObject parent, string tag, float x, float y, float z, float radius)
    {
        GameObject obj = Object(name, parent, tag, x, y, z);
        obj.AddComponent<SphereCollider>().radius = radius;
        return obj;
    }

    /// <summary>
    /// A registered prefab or asset, as a scene would reference it.
    /// </summary>
    public static GameObject Asset(string path)
    {
        return Resources.Load(path) as GameObject;
    }
}
