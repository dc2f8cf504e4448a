using UnityEngine;

/// <summary>
/// Only the frozen flag of the mission timer; its timer screen is not in this code.
/// </summary>
public class TimerControl : MonoBehaviour
{
    public static bool isTimeFroozen;
}
