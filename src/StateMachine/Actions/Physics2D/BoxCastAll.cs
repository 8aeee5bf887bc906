/*
 * Sweeps a 2D box and stores every collider hit as an array of RaycastHit2D. Origin, size, angle,
 * direction and range are all parameters, so they may change between runs. The sweep runs on entry
 * and, with everyFrame, on every update, replacing the array each time.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: BoxCastAll")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.BoxCastAll.html")]
    public sealed class BoxCastAll : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector2Parameter origin;
        [SerializeField] private Vector2Parameter size;
        /// <summary>
        /// Box rotation in degrees.
        /// </summary>
        [SerializeField] private FloatParameter   angle;
        [SerializeField] private Vector2Parameter direction;
        [SerializeField] private FloatParameter   maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask        layerMask = -1;
        [SerializeField] private FloatParameter minDepth    = float.NegativeInfinity;
        [SerializeField] private FloatParameter maxDepth    = float.PositiveInfinity;
        [SerializeField] private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        [Tooltip("The result is an array of RaycastHit2D")] private InstanceParameter hits;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            
            PerformBoxCast();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                PerformBoxCast();
            }
        }

        private void PerformBoxCast()
        {
            // minDepth and maxDepth limit hits to colliders whose Z position lies in that range,
            // and the infinite defaults turn that filter off. An empty array means nothing was
            // hit.
            hits.Value = UnityEngine.Physics2D.BoxCastAll(origin, size, angle, direction, maxDistance, layerMask, minDepth, maxDepth);
        }
    }
}
