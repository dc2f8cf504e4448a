using UnityEngine;

/// <summary>
/// Shared values of the last-shot sequence. journeyLength is the distance from the camera to the
/// last hit; TransportGameObject multiplies it by speed into tween times.
/// </summary>
public class LastBulletAnimation : MonoBehaviour
{
    public static float journeyLength = 100f;
    public static float speed = 2f;
    public static bool startRainOnLastBullet;
}
