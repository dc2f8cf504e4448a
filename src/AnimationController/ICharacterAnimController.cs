/*
 * Declares the operations a character animation controller offers. It is set up with a Unity
 * Animator, has pose triggers such as walk, run, attack and busy, and has queries on the current
 * animation state and flags.
 */
using System;
using System.Collections;
using UnityEngine;
using MissionController;

namespace AnimationController {
    public interface ICharacterAnimController {
        void initialize(Animator animController);

        void doIdle();

        void doEatAnimal();

        void doWalk(Direction dir);

        void doRun(Direction dir);

        void doDead();

        void doStartClimb();

        void doEndClimb();

        void doHit();

        /// <summary>
        /// Returns an IEnumerator, so an implementation can be started as a Unity coroutine.
        /// </summary>
        IEnumerator updateValue(String key, bool value);

        void doAttack(Boolean isAttackWalk);

        void startAttack(Boolean isStart, Boolean isSniper);

        void setRandomNumber(Int32 randomNumber);

        String getCurrentAnimation();

        Boolean isCurrentState(String state);

        Boolean checkFlag(String flag);

        void matchTarget(RaycastHit hitInfo);
        void doSafe();
        /// <summary>
        /// The pose comes from MissionController.ActionPose, which is why that namespace is
        /// imported.
        /// </summary>
        void doBusy(ActionPose actionPose);
    }
}
