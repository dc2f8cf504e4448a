using UnityEngine;

/// <summary>
/// The mission-complete screen is not in this code; only its flag, which the refill screen reads, is.
/// </summary>
public class MissionCompleteEventListner : MonoBehaviour
{
    public static bool refillEnergy;
}
