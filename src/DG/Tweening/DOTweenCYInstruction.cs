/*
 * Custom yield instructions that let a Unity coroutine pause until a tween reaches a given state.
 * Each class stores the tween it receives, and Unity polls keepWaiting once per frame, resuming
 * the coroutine when it returns false. Every condition also stops waiting as soon as the tween is
 * no longer active, so a killed tween ends the wait too.
 */
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Methods that allow Unity yield instructions to wait for tween events/conditions</summary>
    public static class DOTweenCYInstruction
    {
        /// <summary>
        /// Works like Unity's WaitForSeconds, but using a tween as a timer
        /// </summary>
        public class WaitForCompletion : CustomYieldInstruction
        {
            readonly Tween t;
            public WaitForCompletion(Tween tween)
            {
                this.t = tween;
            }

            public override bool keepWaiting
            {
                get {
                    // Waiting ends at completion or as soon as the tween becomes inactive,
                    // whichever happens first.
                    return t.active && !t.IsComplete();
                }
            }
        }

        public class WaitForRewind : CustomYieldInstruction
        {
            readonly Tween t;
            public WaitForRewind(Tween tween)
            {
                this.t = tween;
            }

            public override bool keepWaiting
            {
                get {
                    // With completed loops plus one being at least 1, the product is at most zero
                    // only when position is. Requiring playedOnce keeps a tween that has never
                    // started, and so sits at position 0, from counting as rewound.
                    return t.active && !(t.playedOnce && t.position * (t.CompletedLoops() + 1) <= 0);
                }
            }
        }

        public class WaitForKill : CustomYieldInstruction
        {
            readonly Tween t;
            public WaitForKill(Tween tween)
            {
                this.t = tween;
            }

            public override bool keepWaiting
            {
                get {
                    return t.active;
                }
            }
        }

        public class WaitForElapsedLoops : CustomYieldInstruction
        {
            readonly Tween t;
            readonly int elapsedLoops;
            public WaitForElapsedLoops(Tween tween, int elapsedLoops)
            {
                this.t = tween;
                this.elapsedLoops = elapsedLoops;
            }

            public override bool keepWaiting
            {
                get {
                    // With elapsedLoops set to 2, waiting ends once CompletedLoops reports 2.
                    return t.active && t.CompletedLoops() < elapsedLoops;
                }
            }
        }

        public class WaitForPosition : CustomYieldInstruction
        {
            readonly Tween t;
            readonly float position;
            public WaitForPosition(Tween tween, float position)
            {
                this.t = tween;
                this.position = position;
            }

            public override bool keepWaiting
            {
                get {
                    // The position is scaled by completed loops plus one before comparing. For
                    // example, position 0.5 after 1 completed loop gives 1.0, so a target of 0.8
                    // is reached.
                    return t.active && t.position * (t.CompletedLoops() + 1) < position;
                }
            }
        }

        public class WaitForStart : CustomYieldInstruction
        {
            readonly Tween t;
            public WaitForStart(Tween tween)
            {
                this.t = tween;
            }

            public override bool keepWaiting
            {
                get {
                    // The wait ends when playedOnce turns true.
                    return t.active && !t.playedOnce;
                }
            }
        }
    }
}
