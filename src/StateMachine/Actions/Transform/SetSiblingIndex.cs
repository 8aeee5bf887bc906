/*
 * Moves the transform to a given position in its parent's child order on state entry and, with
 * everyFrame, on each update. Index 0 is first, and the other siblings shift to make room.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: SetSiblingIndex")]
    public sealed class SetSiblingIndex : AbstractTransformAction
    {
        [SerializeField]
        private IntParameter index;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.SetSiblingIndex(index);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.SetSiblingIndex(index);
            }
        }
    }
}
