/*
 * On Start, shrinks the object from five times its scale and turns it from −45° on z back to its
 * set pose, linearly over 1.1 s.
 */
using UnityEngine;

public class AnimationZoomOut : MonoBehaviour
{
    void Start()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("x", gameObject.transform.localScale.x * 5, "y", gameObject.transform.localScale.y * 5, "time", 1.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.RotateFrom(gameObject, iTween.Hash("z", -45, "time", 1.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));

    }

    void Update()
    {

    }
}
