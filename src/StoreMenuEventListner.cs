using UnityEngine;

// The store screen is not in this code; only its flag, which the missions screen clears, is.
public class StoreMenuEventListner : MonoBehaviour
{
    public static bool isStateSet;
}
