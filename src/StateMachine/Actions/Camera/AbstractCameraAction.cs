/*
 * Base for camera actions. The Camera property looks up the Camera component on cameraObject each
 * time it is read, and returns null when the object is unset or has no camera.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    public abstract class AbstractCameraAction : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private GameObjectParameter cameraObject;

        protected UnityEngine.Camera Camera
        {
            get { return cameraObject.Value ? cameraObject.Value.GetComponent<UnityEngine.Camera>() : null; }
        }
    }
}
