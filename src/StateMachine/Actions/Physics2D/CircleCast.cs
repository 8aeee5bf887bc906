/*
 * Sweeps a circle across the 2D scene and stores the first hit as a RaycastHit2D. This happens
 * once on state entry and then on each update when everyFrame is set. The parameter values convert
 * implicitly to the Vector2 and float arguments that Physics2D.CircleCast expects.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: CircleCast")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.CircleCast.html")]
    public sealed class CircleCast : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector2Parameter origin;
        /// <summary>
        /// Circle radius in world units. A wider circle catches colliders that a ray along the same
        /// line would miss.
        /// </summary>
        [SerializeField] private FloatParameter   radius;
        [SerializeField] private Vector2Parameter direction;
        [SerializeField] private FloatParameter maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask      layerMask = -1;
        [SerializeField] private FloatParameter minDepth  = float.NegativeInfinity;
        [SerializeField] private FloatParameter maxDepth  = float.PositiveInfinity;
        [SerializeField] private bool           everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)] private InstanceParameter hitInfo;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            
            PerformCircleCast();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                PerformCircleCast();
            }
        }

        private void PerformCircleCast()
        {
            // A hit is reported only for colliders whose Z position lies between minDepth and
            // maxDepth, and the defaults accept all of them.
            hitInfo.Value = UnityEngine.Physics2D.CircleCast(origin, radius, direction, maxDistance, layerMask, minDepth, maxDepth);
        }
    }
}
