using UnityEngine;

// The mission-complete screen is not in this code; only its flag, which the refill screen reads, is.
public class MissionCompleteEventListner : MonoBehaviour
{
    public static bool refillEnergy;
}
