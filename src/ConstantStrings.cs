/*
 * Holds string values as public static fields that any code can read through the class name
 * without an instance; its Start and Update hooks are empty.
 */
using UnityEngine;

public class ConstantStrings : MonoBehaviour
{

    /// <summary>
    /// These fields are static but not readonly, so one assignment anywhere changes the value for
    /// every later reader.
    /// </summary>
    public static string ShooterDestination = "Shooter";
    public static string EnemyTag = "Character";
    public static string CivilianAttackDestination = "AttackCivilian";
    public static string PlayerInRange = "Range";
    public static string AnimalStopDestination = "StopDestination";
    public static string Civilian = "Civilian";
    public static string Body = "Body";
    public static string Head = "Head";
    public static string Heart = "Heart";
    public static string Explosion = "Explosion";
    public static string ShootingTarget = "ShootingTarget";
    public static string Ground = "Ground";
    /// <summary>
    /// Rock and Water hold lowercase values, and C# string equality is case-sensitive, so they
    /// match only lowercase text.
    /// </summary>
    public static string Rock = "rock";
    public static string Water = "water";
    public static string AttackPosition = "AttackPosition";
    public static string Horse = "Horse";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
