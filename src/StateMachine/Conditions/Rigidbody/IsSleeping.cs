/*
 * Asks the cached Rigidbody whether the physics engine has put it to sleep and compares the answer
 * with the expected flag, which defaults to true. A missing Rigidbody gives false.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Is Sleeping")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.IsSleeping.html")]
    public sealed class IsSleeping : AbstractRigidbodyCondition
    {
        #region Public properties

        [SerializeField]
        private bool isSleeping = true;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            return Rigidbody && Rigidbody.IsSleeping().Equals(isSleeping);
        }

        #endregion
    }
}
