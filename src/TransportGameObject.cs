/*
 * Chains four linear iTween steps through onComplete callbacks on this object: move to
 * finalPostion's local position, turn to its local rotation, turn to stopPostion's local rotation,
 * then move to stopPostion's local position. Each duration comes from GetTimeOnDistance, which
 * reads static values on LastBulletAnimation when that step starts.
 */
using UnityEngine;

public class TransportGameObject : MonoBehaviour
{

    public GameObject finalPostion;
    public GameObject stopPostion;

    void Start()
    {
        // onCompleteTarget names this object, so iTween calls the private next step on it by name;
        // renaming a step method breaks the chain.
        iTween.MoveTo(gameObject, iTween.Hash("position", finalPostion.transform.localPosition, "isLocal", true, "time", GetTimeOnDistance(0.02f), "onComplete", "RotateWithItween", "onCompleteTarget", gameObject, "easeType", iTween.EaseType.linear));
    }

    void Update()
    {
    }

    private void RotateWithItween()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", finalPostion.transform.localRotation.eulerAngles, "isLocal", true, "time", GetTimeOnDistance(0.015f), "easeType", iTween.EaseType.linear, "onComplete", "MoveToStopRotaion", "onCompleteTarget", gameObject));

    }

    private void MoveToStopRotaion()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", stopPostion.transform.localRotation.eulerAngles, "isLocal", true, "time", GetTimeOnDistance(0.01f), "easeType", iTween.EaseType.linear, "onComplete", "MoveToStopPosition", "onCompleteTarget", gameObject));
    }

    private void MoveToStopPosition()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", stopPostion.transform.localPosition, "isLocal", true, "time", GetTimeOnDistance(0.1f), "easeType", iTween.EaseType.linear));
    }

    /// <summary>
    /// The argument is a factor: time = factor × LastBulletAnimation.journeyLength ×
    /// LastBulletAnimation.speed, so 0.02 × 50 × 2 gives 2 s.
    /// </summary>
    private float GetTimeOnDistance(float distance)
    {

        return distance * LastBulletAnimation.journeyLength * LastBulletAnimation.speed;

    }

}
