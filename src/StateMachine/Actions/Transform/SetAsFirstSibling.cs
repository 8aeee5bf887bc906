/*
 * Moves the transform to index 0 among its parent's children on state entry. When everyFrame is
 * set it repeats the move on each update, keeping it first even if its siblings are reordered.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: SetAsFirstSibling")]
    public sealed class SetAsFirstSibling : AbstractTransformAction
    {
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.SetAsFirstSibling();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.SetAsFirstSibling();
            }
        }
    }
}
