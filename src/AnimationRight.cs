/*
 * After Start, waits order × 0.5 s, then slides the object 650 local units along −x over 0.5 s,
 * ignoring time scale for the slide.
 */
using UnityEngine;
using System.Collections;

public class AnimationRight : MonoBehaviour
{

    public int order;
    float delay = 0.5f;

    void Start()
    {
        StartCoroutine(OnEnableAnimationWithDelay());
    }

    void OnDisable()
    {
    }

    IEnumerator OnEnableAnimationWithDelay()
    {
        // Order 4 waits 2.0 s, so consecutive orders move one after another.
        yield return new WaitForSeconds(order * delay);
        iTween.MoveAdd(gameObject, iTween.Hash("x", -650.0f, "time", delay, "ignoretimescale", true, "isLocal", true));
    }

    IEnumerator OnDisableAnimationWithDelay()
    {
        yield return new WaitForSeconds(order * delay);
        iTween.MoveAdd(gameObject, iTween.Hash("x", 650.0f, "time", delay, "ignoretimescale", true, "isLocal", true));
    }
}
