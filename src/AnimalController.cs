using UnityEngine;
using AnimationController;

/// <summary>
/// An enemy: plays its states on the Animator of the same object, walks or runs to its
/// destination, takes hits and dies. Health at or below zero means dead; initialize revives it.
/// </summary>
public class AnimalController : MonoBehaviour
{
    /// <summary>
    /// How near the destination counts as arrived.
    /// </summary>
    private const float ARRIVAL_DISTANCE = 0.5f;

    public GameObject softSpot;
    public Transform destination;
    public float health = 100f;
    public bool isRelocating;
    /// <summary>
    /// Walking speed in units per second; running is twice as fast.
    /// </summary>
    public float speed = 1f;
    /// <summary>
    /// 0 stands still, 1 walks, 2 runs.
    /// </summary>
    private float pace;

    void Update()
    {
        if (pace == 0f)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, destination.position, speed * pace * Time.deltaTime);
        if (Vector3.Distance(transform.position, destination.position) <= ARRIVAL_DISTANCE)
        {
            // relocate gives a new destination; the animal goes on at the same pace.
            isRelocating = true;
            MissionManager.currentMission.enemyReached();
            MissionManager.currentMission.relocate(gameObject);
        }
    }

    public void setHealth(AnimationEnums.EnemyHealth health)
    {
        this.health = (float)health;
    }

    public void setSpeed(AnimationEnums.EnemySpeed speed)
    {
        this.speed = (float)speed;
    }

    /// <summary>
    /// Brings a killed enemy back with fresh speed and health, and walks it on.
    /// </summary>
    public void initialize(AnimationEnums.EnemySpeed speed, AnimationEnums.EnemyHealth health)
    {
        setSpeed(speed);
        setHealth(health);
        enable();
        softSpot.SetActive(true);
        animate(CharacterAnimationEnum.WALK);
    }

    public void enable()
    {
        gameObject.SetActive(true);
    }

    public void disable()
    {
        gameObject.SetActive(false);
    }

    public void setDestination(Transform destination)
    {
        this.destination = destination;
    }

    public Transform getDestination()
    {
        return destination;
    }

    public void forceReposition(GameObject marker)
    {
        transform.position = marker.transform.position;
    }

    public void InitializeStandAloneEnemy()
    {
        if (destination != null)
        {
            animate(CharacterAnimationEnum.WALK);
        }
        else
        {
            animate(CharacterAnimationEnum.IDLE);
        }
    }

    /// <summary>
    /// A dead enemy ignores every state. A killing state counts the kill once, moves the tutorial
    /// on from FIRE, and, while the mission goes on, brings the enemy back through reposition.
    /// </summary>
    public void animate(CharacterAnimationEnum state)
    {
        if (health <= 0f)
        {
            return;
        }
        GetComponent<Animator>().Play(state.ToString());
        switch (state)
        {
            case CharacterAnimationEnum.WALK:
                pace = 1f;
                break;
            case CharacterAnimationEnum.RUN:
            case CharacterAnimationEnum.RUNANDATTACK:
                pace = 2f;
                break;
            case CharacterAnimationEnum.IDLE:
                pace = 0f;
                break;
            case CharacterAnimationEnum.HIT:
                health -= WeaponController.currentWeapon.Damage;
                break;
            case CharacterAnimationEnum.HEADSHOT:
            case CharacterAnimationEnum.SOFTSPOT:
            case CharacterAnimationEnum.DIE:
                health = 0f;
                break;
            case CharacterAnimationEnum.ATTACK:
                MissionManager.isEnemyAttacking = true;
                break;
        }
        if (health <= 0f)
        {
            LastDeath();
            MissionManager.currentMission.respawnRemainingEnemies(gameObject);
            if (TutorialControl.isTutorialPlaying && SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.FIRE)
            {
                SingeltonBase<TutorialControl>.Instance.SetState(TutorialControl.TutorialState.FINDLION);
            }
            // The win sequence has already set the flag when this was the last kill.
            if (!MissionManager.isMissionComplete)
            {
                StartCoroutine(MissionManager.currentMission.reposition(gameObject));
            }
        }
    }

    /// <summary>
    /// Plays the death and stops, without counting a kill.
    /// </summary>
    public void LastDeath()
    {
        GetComponent<Animator>().Play(CharacterAnimationEnum.DIE.ToString());
        pace = 0f;
    }
}
