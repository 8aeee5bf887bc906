/*
 * Passes when the cached Rigidbody2D touches any collider on the chosen layers, or does not, as
 * selected by the flag, which defaults to true.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody2D
{
    [AddComponentMenu("Rigidbody2D/Rigidbody2D: Is Touching Layers")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.IsTouchingLayers.html")]
    public sealed class IsTouchingLayers : AbstractRigidbody2DCondition
    {
        #region Public properties

        [SerializeField]
        private bool isTouching = true;

        #endregion

        #region Private and protected properties

        [SerializeField]
        private LayerMask layerMask;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            // LayerMask converts implicitly to its int bit mask, which is what IsTouchingLayers
            // takes.
            return Rigidbody2D && Rigidbody2D.IsTouchingLayers(layerMask).Equals(isTouching);
        }

        #endregion
    }
}
