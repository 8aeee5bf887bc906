/*
 * Sweeps a sphere of the given radius along a direction. It reports whether the sphere struck
 * anything, plus the first hit's details, so it can catch colliders that a thin ray would pass by.
 * It runs on state entry and, with everyFrame, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
    [AddComponentMenu("Physics/Physics: SphereCast")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics.SphereCast.html")]
    public sealed class SphereCast : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector3Parameter origin;
        [SerializeField] private FloatParameter radius;
        [SerializeField] private Vector3Parameter direction;
        /// <summary>
        /// Sweep length in world units. With the infinite default, the sphere keeps travelling
        /// until it meets a collider on the mask.
        /// </summary>
        [SerializeField] private FloatParameter maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask        layerMask = -1;
        [SerializeField] private QueryTriggerInteraction queryTrigger;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)] private BoolParameter hit;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]    private InstanceParameter   hitInfo;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            
            PerformSphereCast();
        }
        
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                PerformSphereCast();
            }
        }

        private void PerformSphereCast()
        {
            RaycastHit raycastHit;
            // Colliders that the sphere already overlaps at its starting point are not reported by
            // this sweep.
            hit.Value = UnityEngine.Physics.SphereCast(origin, radius, direction, out raycastHit, maxDistance, layerMask.value, queryTrigger);
            hitInfo.Value = raycastHit;
        }
    }
}
