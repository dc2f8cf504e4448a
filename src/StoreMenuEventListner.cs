using UnityEngine;

/// <summary>
/// The store screen is not in this code; only its flag, which the missions screen clears, is.
/// </summary>
public class StoreMenuEventListner : MonoBehaviour
{
    public static bool isStateSet;
}
