using elbeRo.StateMachine.Parameters;
using elbeRo.Utilities;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Scene
{
	/// <summary>
	/// Performs a scene load in the chosen mode.
	/// </summary>
	[AddComponentMenu("Scene/Scene: Load Scene")]
	public class LoadScene : SerializedAction, IStateMachineAction
	{
		#region Fields and Properties

		/// <summary>
		/// The name of the scene to load async.
		/// </summary>
		[SerializeField]
		private StringParameter sceneName;

		/// <summary>
		/// Determines if the scene should retain all its current components when loaded.
		/// </summary>
		[SerializeField]
		private UnityEngine.SceneManagement.LoadSceneMode mode;

		/// <summary>
		/// Optionally stores a trigger value which gets set to true when the scene has bene loaded.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		private TriggerParameter finishedTrigger;
        #endregion

        #region Methods

        /// <summary>
        /// Called when the state machine has entered the given state, calling this method.
        /// </summary>
        public override void OnStateEnter()
		{
			base.OnStateEnter();
			SceneUtility.LoadScene(sceneName, sceneName =>
			{
                OnTriggerFinish();
			}, additive: mode == UnityEngine.SceneManagement.LoadSceneMode.Additive);
		}

		/// <summary>
		/// Called when the async scene load operation has finished and fires the finish trigger.
		/// </summary>
		private void OnTriggerFinish()
		{
			if (finishedTrigger.Parameter)
			{
				finishedTrigger.Value = true;
			}
		}
		#endregion
	}
}
