using UnityEngine;

/// <summary>
/// The bank screen is not in this code; only its flags, which other screens set and clear, are.
/// </summary>
public class BankScreenEventListner : MonoBehaviour
{
    public static bool isStateSet;
    public static bool showObjectiveScreen;
}
