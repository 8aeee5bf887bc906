/*
 * Sweeps a 2D capsule and collects every collider along its path into an array of RaycastHit2D,
 * stored under the field named hitInfo. The sweep runs once on state entry and again on each
 * update while everyFrame is enabled, each time assigning a new array.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: CapsuleCastAll")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.CapsuleCastAll.html")]
    public sealed class CapsuleCastAll : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector2Parameter origin;
        [SerializeField] private Vector2Parameter size;
        [SerializeField] private FloatParameter   radius;
        [SerializeField] private CapsuleDirection2D capsuleDirection;
        /// <summary>
        /// Capsule rotation in degrees, applied about the Z axis before the sweep.
        /// </summary>
        [SerializeField] private FloatParameter     angle;
        [SerializeField] private Vector2Parameter direction;
        /// <summary>
        /// The sweep extends without limit unless a finite range is set here.
        /// </summary>
        [SerializeField] private FloatParameter maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask      layerMask = -1;
        [SerializeField] private FloatParameter minDepth  = float.NegativeInfinity;
        [SerializeField] private FloatParameter maxDepth  = float.PositiveInfinity;
        [SerializeField] private bool           everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        [Tooltip("The result is an array of RaycastHit2D")] private InstanceParameter hitInfo;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            
            PerformCast();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                PerformCast();
            }
        }

        private void PerformCast()
        {
            // An empty array means the capsule met nothing within the range and depth limits.
            hitInfo.Value = UnityEngine.Physics2D.CapsuleCastAll(origin, size, capsuleDirection, angle, direction, maxDistance, layerMask, minDepth, maxDepth);
        }
    }
}
