/*
 * Checks whether a scene is loaded and compares the result with the expected flag. An empty or
 * null scene name means the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace elbeRo.StateMachine.Conditions.Scene
{
    [AddComponentMenu("Scene/Scene: Is Scene Loaded")]
    public class IsSceneLoaded : SerializedCondition, IStateMachineCondition
    {
        #region Public properties

        [SerializeField]
        private Parameters.StringParameter sceneName;
        
        /// <summary>
        /// Defaults to false, so an unconfigured condition passes only when the scene is not
        /// loaded.
        /// </summary>
        [SerializeField]
        private bool isLoaded;

        #endregion
        
        #region Implementation of ICondition

        public override bool Validate()
        {
            var name = sceneName != null ? sceneName.Value : null;
            // GetSceneByName returns an invalid scene for a name that is not loaded; its isLoaded
            // is false.
            var scene = string.IsNullOrEmpty(name) ? SceneManager.GetActiveScene() : SceneManager.GetSceneByName(name);

            return scene.isLoaded.Equals(isLoaded);
        }

        #endregion
    }
}
