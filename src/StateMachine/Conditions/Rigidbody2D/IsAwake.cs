/*
 * Passes when the cached Rigidbody2D's IsAwake result equals the expected flag, which defaults to
 * true. Without a Rigidbody2D from state entry, Validate returns false.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody2D
{
    [AddComponentMenu("Rigidbody2D/Rigidbody2D: Is Awake")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.IsAwake.html")]
    public sealed class IsAwake : AbstractRigidbody2DCondition
    {
        #region Public properties

        [SerializeField]
        private bool isAwake = true;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            return Rigidbody2D && Rigidbody2D.IsAwake().Equals(isAwake);
        }

        #endregion
    }
}
