/*
 * Passes when the Rigidbody cached at state entry has isKinematic equal to the expected flag,
 * which defaults to true. If no Rigidbody was found, it returns false for either setting.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Is Kinematic")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.IsKinematic.html")]
    public sealed class IsKinematic : AbstractRigidbodyCondition
    {
        #region Public properties

        [SerializeField]
        private bool isKinematic = true;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            return Rigidbody && Rigidbody.isKinematic.Equals(isKinematic);
        }

        #endregion
    }
}
