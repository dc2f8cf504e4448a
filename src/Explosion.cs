using UnityEngine;

/// <summary>
/// A shootable object that blows up: the effect appears where it stood and the object is removed.
/// </summary>
public class Explosion : MonoBehaviour
{
    public GameObject explosionEffect;

    public void explode()
    {
        Instantiate(explosionEffect, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
