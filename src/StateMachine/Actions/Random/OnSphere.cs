/*
 * Picks a random point on the surface of a sphere of the given radius. It writes the point into
 * result on state entry and, when everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Random
{
    [AddComponentMenu("Random/Random: On Sphere")]
    public sealed class OnSphere : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        [SerializeField]
        private bool everyFrame;

        /// <summary>
        /// Initialised to 1 through an implicit conversion from float.
        /// </summary>
        [SerializeField]
        private FloatParameter radius = 1f;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // onUnitSphere has length exactly 1, so the result's length equals the absolute
            // radius. For example, radius 4 always gives length 4, and a negative radius mirrors
            // the direction.
            result.Value = UnityEngine.Random.onUnitSphere * radius;
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Random.onUnitSphere * radius;
            }
        }
    }
}
