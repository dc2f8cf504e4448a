/*
 * Acts as a waypoint: an animal colliding with this object is set to idle, and after timeToWait
 * seconds it is sent on to destination, walking if afterDodgePose is WALK and running otherwise.
 * The try path handles an AnimalController on the collider's root object; if that throws, the
 * catch path handles every AnimalController under that root whose destination is this object.
 */
using UnityEngine;
using System.Collections;

public class DestinationDivertDodge : MonoBehaviour
{

    public static bool isRelocate = true;
    public GameObject destination;
    private Collision collisionOnDest;
    /// <summary>
    /// Any value other than WALK makes the animal run once the pause ends.
    /// </summary>
    public MissionController.ActionPoseAnimal afterDodgePose;
    /// <summary>
    /// Pause in seconds between reaching this waypoint and leaving for destination; WaitForSeconds
    /// counts scaled time.
    /// </summary>
    public float timeToWait = 3f;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        // Each wait is handed its own collision, so a later arrival during the wait does not take
        // over an earlier animal.
        collisionOnDest = collision;
        // If the root has no AnimalController, GetComponent returns null and calling animate
        // throws, which sends control to the catch path.
        try
        {
            collisionOnDest.collider.gameObject.transform.root.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.IDLE);
            StartCoroutine(WaitBeforeMovingTowardsTarget(collisionOnDest));

        }
        catch (System.Exception)
        {
            foreach (AnimalController enemy in collisionOnDest.collider.gameObject.transform.root.GetComponentsInChildren<AnimalController>())
            {
                // Only children whose current destination is this waypoint are stopped, so other
                // animals under the same root keep moving.
                if (enemy.destination.transform == transform)
                {
                    enemy.animate(AnimationController.CharacterAnimationEnum.IDLE);
                }

            }
            StartCoroutine(WaitBeforeMovingTowardsTargetCatchPart(collisionOnDest));

        }
    }

    /// <summary>
    /// Try-path wait: after the pause, reroutes the root's AnimalController and sets its gait.
    /// </summary>
    IEnumerator WaitBeforeMovingTowardsTarget(Collision collisionOnDest)
    {
        yield return new WaitForSeconds(timeToWait);
        collisionOnDest.collider.gameObject.transform.root.GetComponent<AnimalController>().setDestination(destination.transform);
        if (afterDodgePose == MissionController.ActionPoseAnimal.WALK)
        {

            collisionOnDest.collider.gameObject.transform.root.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.WALK);
        }
        else
        {
            collisionOnDest.collider.gameObject.transform.root.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.RUN);
        }
    }

    IEnumerator WaitBeforeMovingTowardsTargetCatchPart(Collision collisionOnDest)
    {
        yield return new WaitForSeconds(timeToWait);
        // The destination check runs again after the pause, so a child sent elsewhere during the
        // wait is left alone.
        foreach (AnimalController enemy in collisionOnDest.collider.gameObject.transform.root.GetComponentsInChildren<AnimalController>())
        {
            if (enemy.destination.transform == transform)
            {
                enemy.setDestination(destination.transform);

                if (afterDodgePose == MissionController.ActionPoseAnimal.WALK)
                {
                    enemy.animate(AnimationController.CharacterAnimationEnum.WALK);
                }
                else
                {
                    enemy.animate(AnimationController.CharacterAnimationEnum.RUN);
                }

            }

        }

    }



}
