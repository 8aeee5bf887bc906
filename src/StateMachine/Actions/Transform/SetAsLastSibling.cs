/*
 * Moves the transform to the last index among its parent's children on state entry. When
 * everyFrame is set it repeats the move on each update, so it stays last even as siblings are
 * added or reordered.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: SetAsLastSibling")]
    public sealed class SetAsLastSibling : AbstractTransformAction
    {
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.SetAsLastSibling();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.SetAsLastSibling();
            }
        }
    }
}
