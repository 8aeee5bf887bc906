/*
 * Measures the separation between the Collider2D components on two GameObjects and stores the
 * resulting ColliderDistance2D in result. It runs on state entry and, with everyFrame, on each
 * update. The components are looked up anew on every run, so replacing either GameObject parameter
 * takes effect at once.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: Distance")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.Distance.html")]
    public sealed class Distance : SerializedAction, IStateMachineAction
    {
        [SerializeField] private GameObjectParameter colliderA;
        [SerializeField] private GameObjectParameter colliderB;
        [SerializeField] private bool                everyFrame;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)] private InstanceParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            CalculateDistance();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                CalculateDistance();
            }
        }

        private void CalculateDistance()
        {
            // For each GameObject, the first Collider2D that GetComponent finds is the one
            // measured.
            result.Value = UnityEngine.Physics2D.Distance(colliderA.Value.GetComponent<Collider2D>(), colliderB.Value.GetComponent<Collider2D>());
        }
    }
}
