/*
 * Enumerations describing mission setup and outcome: time of day, mission tier, enemy fire rate,
 * player placement, kill rules, starting stances, and the poses that people, animals and civilians
 * take. ActionPose is the type that doBusy receives.
 */
namespace MissionController {
    public enum MissionTime
    {
        DAY,
        NIGHT,
        EVENING
    }

    public enum MissionType
    {
        BASIC,
        MEDIUM,
        BOSS,
        SERIAL,
        PRO,
        TROPHY
    }

    public enum EnemyFireRateLevel
    {
        SLOW,
        MEDIUM,
        FAST
    }

    /// <summary>
    /// Only two outcomes exist, so there is no value for a mission still in progress.
    /// </summary>
    public enum MissionEnums
    {
        COMPLETE,
        FAILED
    }

    /// <summary>
    /// A two-value enum is used in place of a bool here, as it is for OrderToKill and
    /// FailOnWrongEnemyKill.
    /// </summary>
    public enum IsRainingInMission
    {
        YES,
        NO
    }

    public enum PlayerPosition
    {
        MAP,
        HELICOPTER,

        CAR,
        HELICOPTERWITHAMULANCE
    }

    public enum OrderToKill
    {
        YES,
        NO
    }

    public enum FailOnWrongEnemyKill
    {
        YES,
        NO
    }

    public enum EnemyStartingStance
    {
        IDLE,
        RUN,
        ATTACK
    }

    public enum ActionPose
    {
        SITTING,
        STANDING,
        SAFE,
        WALK,
        RUN,
        IDLE,
        HIDEANDSEEKFRONT,
        HIDEANDSEEKBACK,
        READING,
        SMOOKING,
        USINGPHONE
    }

    public enum ActionPoseAnimal
    {
        SITTING,
        STANDING,
        WALK,
        RUN,
        IDLE,
        ATTACKING,
        WALKANDIDLE,
        ISEATING
    }

    public enum CivilianActionPose
    {
        IDLE,
        BUSY,
        SHOUT
    }

    public enum OnFireActionPose
    {
        RUN,
        NOTRUN
    }
}
