/*
 * Gathers every collider touching a sphere and stores the array in a state machine parameter. The
 * query runs once when the state is entered and, when everyFrame is set, again on each state
 * update, each time replacing the stored array.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
    [AddComponentMenu("Physics/Physics: OverlapSphere")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics.OverlapSphere.html")]
    public sealed class OverlapSphere : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector3Parameter origin;
        [SerializeField] private FloatParameter radius;
        /// <summary>
        /// -1 sets every bit of the mask, so by default all layers are tested.
        /// </summary>
        [SerializeField] private LayerMask       layerMask = -1;
        /// <summary>
        /// Left unset, this is the enum's first value, UseGlobal, which defers to the project-wide
        /// setting for hitting triggers.
        /// </summary>
        [SerializeField] private QueryTriggerInteraction queryTrigger;
        [SerializeField] private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
        [Tooltip("The result is an array of collider.")]
        private InstanceParameter colliders;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            
            PerformOverlapSphere();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                PerformOverlapSphere();
            }
        }

        private void PerformOverlapSphere()
        {
            colliders.Value = UnityEngine.Physics.OverlapSphere(origin, radius, layerMask.value, queryTrigger);
        }
    }
}
