using UnityEngine;
using AnimationController;

/// <summary>
/// A bystander: plays the asked state on its Animator. Shooting one fails the mission.
/// </summary>
public class CivilianController : MonoBehaviour
{
    public void Animate(CharacterAnimationEnum state)
    {
        GetComponent<Animator>().Play(state.ToString());
    }
}
