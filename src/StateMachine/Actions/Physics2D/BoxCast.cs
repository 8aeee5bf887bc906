/*
 * Sweeps a 2D box through the scene and stores the first hit as a RaycastHit2D, on state entry and
 * again on each update while everyFrame is on. The rotation comes from a plain float here, so it
 * is fixed in the inspector rather than bound to a parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: BoxCast")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.BoxCast.html")]
    public sealed class BoxCast : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector2Parameter origin;
        [SerializeField] private Vector2Parameter size;
        [SerializeField] private Vector2Parameter direction;
        [SerializeField] private float            angle;
        [SerializeField] private FloatParameter   maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask        layerMask = -1;
        /// <summary>
        /// With both depth bounds infinite, colliders at any Z position are considered.
        /// </summary>
        [SerializeField] private FloatParameter minDepth    = float.NegativeInfinity;
        [SerializeField] private FloatParameter maxDepth    = float.PositiveInfinity;
        [SerializeField] private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)] private InstanceParameter hitInfo;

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
            // On a miss, the stored struct has no collider and converts to false when tested as a
            // bool, so consumers can check it directly.
            hitInfo.Value = UnityEngine.Physics2D.BoxCast(origin, size, angle, direction, maxDistance, layerMask, minDepth, maxDepth);
        }
    }
}
