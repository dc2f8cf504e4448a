/*
 * Enumerations for the animation states a character can enter, the kinds of character, and the
 * four directions passed to doWalk and doRun.
 */
using UnityEngine;

namespace AnimationController {
    public enum CharacterAnimationEnum
    {
        HIT,
        HEADSHOT,
        SOFTSPOT,
        WALK,
        IDLE,
        DIE,
        STARTFIRE,
        PAUSEFIRE,
        RUNANDATTACK,
        ATTACK,
        SAFE,
        RUN,
        BUSY
    }

    public enum CharacterType
    {
        ZOMBIE,
        CIVILIAN,
        SOLDIER,
        ANIMAL
    }

    public enum Direction
    {
        FORWARD,
        BACKWARD,
        LEFT,
        RIGHT
    }
}
