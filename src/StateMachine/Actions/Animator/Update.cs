/*
 * Advances the animator manually by a time step chosen through a mode, on state entry and, when
 * everyFrame is set, again on every update. UpdateAnimator asks GetDeltaTime for the step and
 * passes it to Animator.Update. The Unity Time modes read the engine's current values, while
 * Parameter mode uses the deltaTime field.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Evaluates the animator based in deltaTime
    /// </summary>
    [AddComponentMenu("Animator/Animator: Update")]
    public sealed class Update : AbstractAnimatorAction {
        [SerializeField]
        private bool everyFrame;
        [SerializeField]
        private Mode mode = Mode.Parameter;
        /// <summary>
        /// Read only in Parameter mode, which is the default. The default of 0.01 advances the
        /// animator by 10 ms on each call.
        /// </summary>
        [SerializeField]
        private FloatParameter deltaTime = 0.01f;

        public override void OnStateEnter() {
            base.OnStateEnter();

            UpdateAnimator();
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            if (everyFrame) {
                UpdateAnimator();
            }
        }

        private void UpdateAnimator() {
            // This local variable hides the field of the same name. GetDeltaTime is a separate
            // method, so its default branch still reads the field.
            var deltaTime = GetDeltaTime(mode);
            animator.Update(deltaTime);
        }

        private enum Mode {
            DeltaTime,
            UnscaledDeltaTime,
            FixedDeltaTime,
            FixedUnscaledDeltaTime,
            Parameter
        }

        /// <summary>
        /// Any mode not handled by a case, including Parameter, falls through to the field value.
        /// </summary>
        private float GetDeltaTime(Mode mode) {
            switch (mode) {
                case Mode.DeltaTime: {
                        return Time.deltaTime;
                    }
                case Mode.UnscaledDeltaTime: {
                        return Time.unscaledDeltaTime;
                    }
                case Mode.FixedDeltaTime: {
                        return Time.fixedDeltaTime;
                    }
                case Mode.FixedUnscaledDeltaTime: {
                        return Time.fixedUnscaledDeltaTime;
                    }
                default: return deltaTime;
            }
        }
    }
}
