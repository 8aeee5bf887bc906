/*
 * Reparents the transform under a GameObject given by a parameter, or detaches it to the scene
 * root when that parameter holds no object. It runs on state entry and, with everyFrame, on each
 * update.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: SetParent")]
    public sealed class SetParent : AbstractTransformAction
    {
        [SerializeField]
        private GameObjectParameter gameObjectParent;

        [SerializeField]
        private bool everyFrame = false;    

        /// <summary>
        /// True keeps the world position, rotation and scale while the parent changes; false keeps
        /// the local values, so the object jumps to match the new parent.
        /// </summary>
        [SerializeField]
        private bool worldPositionStays = true;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // An unset or destroyed object tests false under Unity's object check, which gives a
            // null parent.
            Transform.SetParent(gameObjectParent.Value ? gameObjectParent.Value.transform : null, worldPositionStays);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.SetParent(gameObjectParent.Value ? gameObjectParent.Value.transform : null, worldPositionStays);
            }
        }
    }
}
