/*
 * Casts a ray and stores every collider it crosses as an array of RaycastHit in one parameter. The
 * cast runs on state entry and repeats on each update when everyFrame is on. Each run assigns a
 * new array, so an empty array means nothing was hit.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
    [AddComponentMenu("Physics/Physics: RaycastAll")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics.RaycastAll.html")]
    public sealed class RaycastAll : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector3Parameter origin;
        [SerializeField] private Vector3Parameter direction;
        [SerializeField] private FloatParameter maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask        layerMask = -1;
        [SerializeField] private QueryTriggerInteraction queryTrigger;
        [SerializeField] private bool everyFrame;
        
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        [Tooltip("The result is an array of RaycastHit")] private InstanceParameter hits;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            PerformRayCast();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                PerformRayCast();
            }
        }

        private void PerformRayCast()
        {
            // Unlike a single Raycast, these results are not sorted by distance, so the first
            // element need not be the closest hit.
            hits.Value = UnityEngine.Physics.RaycastAll(origin, direction, maxDistance, layerMask.value, queryTrigger);
        }
    }
}
