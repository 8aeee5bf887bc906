/*
 * Sweeps a circle through the 2D scene and stores all the colliders it meets as an array of
 * RaycastHit2D in hits. The sweep happens on state entry; if everyFrame is true, it is redone on
 * every update so that the array follows moving objects.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: CircleCastAll")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.CircleCastAll.html")]
    public sealed class CircleCastAll : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector2Parameter origin;
        [SerializeField] private FloatParameter   radius;
        [SerializeField] private Vector2Parameter direction;
        [SerializeField] private FloatParameter maxDistance = float.PositiveInfinity;
        /// <summary>
        /// -1 selects every layer, so with no mask set, all colliders are candidates.
        /// </summary>
        [SerializeField] private LayerMask      layerMask = -1;
        [SerializeField] private FloatParameter minDepth  = float.NegativeInfinity;
        [SerializeField] private FloatParameter maxDepth  = float.PositiveInfinity;
        [SerializeField] private bool           everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        [Tooltip("The result is an array of RaycastHit2D")] private InstanceParameter hits;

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
            // Each call builds a new array instead of changing the previous one. An empty array
            // means no collider was crossed within range.
            hits.Value = UnityEngine.Physics2D.CircleCastAll(origin, radius, direction, maxDistance, layerMask, minDepth, maxDepth);
        }
    }
}
