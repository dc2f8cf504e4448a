using UnityEngine;

/// <summary>
/// The out-of-skulls screen is not in this code; only its flags, which the missions screen sets, are.
/// </summary>
public class OutOfSkullsScreenListner : MonoBehaviour
{
    public static bool callFromMission;
    public static bool callFromStore;
}
