/*
 * Steps the point from toward to by at most maxDistanceDelta, writing it to result on state entry
 * and, while everyFrame is true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: MoveTowards</name>
    /// <menu>Vector3/Vector3: MoveTowards</menu>
    /// <summary>Moves a point /current/ in a straight line towards a /target/ point.</summary>
    [AddComponentMenu("Vector3/Vector3: MoveTowards")]
    public sealed class MoveTowards : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter from;

        [SerializeField]
        private Vector3Parameter to;

        /// <summary>
        /// Applied as a fixed distance per call; it is not scaled by delta time.
        /// </summary>
        [SerializeField]
        private FloatParameter maxDistanceDelta;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        [SerializeField]
        private bool everyFrame = true;
        #endregion // Public Fields

        #region Event Functions

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // Never passes beyond to. From (0, 0, 0) toward (10, 0, 0), a delta of 2 gives (2, 0,
            // 0) and a delta of 20 gives (10, 0, 0). A negative value moves away from to.
            result.Value = UnityEngine.Vector3.MoveTowards(from, to, maxDistanceDelta);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.MoveTowards(from, to, maxDistanceDelta);
            }
        }

        #endregion // Event Functions
    }
}
