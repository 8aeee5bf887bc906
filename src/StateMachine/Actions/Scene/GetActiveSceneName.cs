/*
 * Writes the active scene's name into a string parameter on state entry. When the everyFrame
 * parameter is true it writes it again on every state update, so the value tracks scene switches.
 * Unlike the Rigidbody2D actions, it derives from SerializedAction and needs no body.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Scene;
using elbeRo.StateMachine.Parameters;
using UnityEngine.SceneManagement;

namespace elbeRo.StateMachine.Actions.Scene
{
	[AddComponentMenu("Scene/Scene: Get Active Scene Name")]
	public class GetActiveSceneName : SerializedAction, IStateMachineAction
    {
        [SerializeField] 
        private StringParameter scene;

        [SerializeField] 
        private BoolParameter everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            scene.Value = SceneManager.GetActiveScene().name;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            // everyFrame is a parameter and its value is read on each update, so it can be toggled
            // while the state runs.
            if (everyFrame.Value)
            {
                scene.Value = SceneManager.GetActiveScene().name;
            }
        }
    }
}
