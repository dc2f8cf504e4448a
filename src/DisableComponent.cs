/*
 * Enables the object's Animator time seconds after Start, 5 by default; the Animator must already
 * be on this object when Start runs.
 */
using UnityEngine;
using System.Collections;

public class DisableComponent : MonoBehaviour
{

    Animator animator;
    public float time = 5f;

    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        StartCoroutine(EnableComponent());
    }

    void Update()
    {
    }

    IEnumerator EnableComponent()
    {
        yield return new WaitForSeconds(time);
        animator.enabled = true;
    }

}
