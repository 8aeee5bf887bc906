/*
 * Sweeps a sphere along a direction and collects every collider it touches into an array of
 * RaycastHit stored in hits. Entering the state runs the sweep once; with everyFrame set, each
 * update replaces the array with a new one.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
    [AddComponentMenu("Physics/Physics: SphereCastAll")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics.SphereCastAll.html")]
    public sealed class SphereCastAll : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector3Parameter origin;
        [SerializeField] private FloatParameter radius;
        [SerializeField] private Vector3Parameter direction;
        [SerializeField] private FloatParameter maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask        layerMask = -1;
        [SerializeField] private QueryTriggerInteraction queryTrigger;
        /// <summary>
        /// If false, the result stays as captured on state entry, even if objects move afterwards.
        /// </summary>
        [SerializeField] private bool everyFrame;
        
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        [Tooltip("The result is an array of RaycastHits")] private InstanceParameter hits;
        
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
            // An empty array means no hit. The order of the elements is not guaranteed to follow
            // distance along the sweep.
            hits.Value = UnityEngine.Physics.SphereCastAll(origin, radius, direction, maxDistance, layerMask.value, queryTrigger);
        }
    }
}
