using UnityEngine;

/// <summary>
/// One shared object of type T. The live object in the scene is used when there is one; otherwise a
/// new object is made and kept across scenes.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // A destroyed object compares equal to null, so one that died with its scene is looked
            // up again.
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject owner = new GameObject(typeof(T).Name);
                    instance = owner.AddComponent<T>();
                    DontDestroyOnLoad(owner);
                }
            }
            return instance;
        }
    }
}
