/// <summary>
/// Enemy speed and health for the missions. The numbers are the values themselves: speed in
/// units per second when walking, health in hit points.
/// </summary>
public class AnimationEnums
{
    public enum EnemySpeed
    {
        SLOW = 1,
        MODERATE = 2,
        FAST = 3
    }

    public enum EnemyHealth
    {
        MEDIUM = 100,
        HIGH = 150,
        VERYHIGH = 200,
        HULK = 400
    }
}
