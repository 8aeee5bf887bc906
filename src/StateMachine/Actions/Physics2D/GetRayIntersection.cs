/*
 * Casts a 3D ray into the 2D physics scene and stores the first 2D collider hit as a RaycastHit2D
 * in result. This lets a ray, such as one from a perspective camera, hit sprites that lie at
 * different depths. It runs on state entry and, when everyFrame is set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: GetRayIntersection")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.GetRayIntersection.html")]
    public sealed class GetRayIntersection : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector3Parameter rayOrigin;
        [SerializeField] private Vector3Parameter rayDirection;
        [SerializeField] private FloatParameter   maxDistance = float.PositiveInfinity;
        [SerializeField] private LayerMask        layerMask = -1;
        [SerializeField] private bool             everyFrame;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)] private InstanceParameter result;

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
            // The Ray constructor normalizes the direction, so maxDistance is measured in world
            // units along the ray, whatever the length of the configured direction.
            result.Value = UnityEngine.Physics2D.GetRayIntersection(new Ray(rayOrigin, rayDirection), maxDistance, layerMask);
        }
    }
}
