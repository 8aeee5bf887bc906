/*
 * Base for the rigidbody actions below. It finds the Rigidbody on the GameObject supplied by
 * AbstractGameObjectAction and caches it for subclasses.
 */
using UnityEngine;
using elbeRo.StateMachine.Actions.GameObject;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Rigidbody
{
    public abstract class AbstractRigidbodyAction : AbstractGameObjectAction
    {
        private UnityEngine.Rigidbody cachedRigidbody;

        protected UnityEngine.Rigidbody Rigidbody
        {
            get
            {
                // Unity's bool test on objects is false for null or destroyed components, so the
                // lookup repeats on each access until a Rigidbody is found. With no GameObject it
                // returns null.
                if (!cachedRigidbody && GameObject)
                {
                    cachedRigidbody = GameObject.GetComponent<UnityEngine.Rigidbody>();
                }

                return cachedRigidbody;
            }
        }
    }
}
