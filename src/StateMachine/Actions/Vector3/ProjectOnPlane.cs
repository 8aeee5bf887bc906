/*
 * Removes from direction its component along normal, leaving the part that lies in the plane
 * through the origin with that normal. The result is written on state entry and, when everyFrame
 * is true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: ProjectOnPlane</name>
    /// <menu>Vector3/Vector3: ProjectOnPlane</menu>
    /// <summary>Projects a vector onto a plane defined by a normal orthogonal to the plane.</summary>
    [AddComponentMenu("Vector3/Vector3: ProjectOnPlane")]
    public sealed class ProjectOnPlane : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter direction;

        [SerializeField]
        private Vector3Parameter normal;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;
        #endregion // Public Fields

        #region Event Functions

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // (2, 3, 0) with normal (0, 1, 0) gives (2, 0, 0). A direction parallel to normal
            // gives the zero vector.
            result.Value = UnityEngine.Vector3.ProjectOnPlane(direction, normal);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.ProjectOnPlane(direction, normal);
            }
        }

        #endregion // Event Functions
    }
}
