/*
 * Casts a ray and writes both a hit flag and the nearest hit's details into parameters, once on
 * state entry and again on each update while everyFrame is set. The parameter values convert
 * implicitly to the Vector3 and float arguments that Physics.Raycast expects.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
    [AddComponentMenu("Physics/Physics: Raycast")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics.Raycast.html")]
    public sealed class Raycast : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector3Parameter origin;
        [SerializeField] private Vector3Parameter direction;
        /// <summary>
        /// Infinity lets the ray run without limit unless a finite distance is configured.
        /// </summary>
        [SerializeField] private FloatParameter   maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask        layerMask = -1;
        [SerializeField] private QueryTriggerInteraction queryTrigger;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)] private BoolParameter hit;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]    private InstanceParameter   hitInfo;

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
            RaycastHit rayCastHit;

            // Both outputs are written on every call, including a miss, so a reader of hitInfo
            // should check hit first.
            hit.Value     = UnityEngine.Physics.Raycast(origin, direction, out rayCastHit, maxDistance, layerMask.value, queryTrigger);
            hitInfo.Value = rayCastHit;
        }
    }
}
