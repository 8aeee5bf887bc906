/*
 * Copies the fields of one touch into several parameter references. The touch is looked up with
 * InputHelper.GetTouch using fingerId. GetTouchData does the copying and runs on state entry and,
 * with everyFrame set, on each state update.
 */
using UnityEngine;
using elbeRo.Input;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets data for a touch at index. Leave index at 0 for single touch input.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Touch")]
    public sealed class GetTouch : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Serves as both the lookup key and an output: GetTouchData overwrites it with the
        /// fingerId of the touch that was returned.
        /// </summary>
        [SerializeField] private IntParameter fingerId;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional )] private Vector2Parameter position;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional )] private Vector2Parameter deltaPosition;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional )] private FloatParameter deltaTime;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional )] private IntParameter tapCount;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional )] private IntParameter phase;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            GetTouchData();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                GetTouchData();
            }
        }


        /// <summary>
        /// Reads the touch once and fans it out to every output, so all outputs describe the same
        /// touch in the same frame.
        /// </summary>
        private void GetTouchData()
        {
            var touch = InputHelper.GetTouch( fingerId );

            fingerId.Value = touch.fingerId;
            position.Value = touch.position;
            deltaPosition.Value = touch.deltaPosition;
            // Holds the time Unity reports since this touch last changed, not the frame time.
            deltaTime.Value = touch.deltaTime;
            tapCount.Value = touch.tapCount;
            // The TouchPhase enum is stored as its int value: Began is 0, Moved 1, Stationary 2,
            // Ended 3 and Canceled 4.
            phase.Value = (int)touch.phase;
        }

    }
}
