/*
 * Reads the movement delta of the last pointer event from AdvancedInputModule.Current on state
 * entry. It writes the delta to a Vector2 parameter reference, either in pixels or as a fraction
 * of the screen. If no event data exists, the parameter is left unchanged.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;
using elbeRo.Input;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Returns the Position Delta of the TouchPosition / MousePosition
    /// </summary>
    [AddComponentMenu("Input/Input: Get Pointer Input Position Delta")]
    public sealed class GetPointerInputPositionDelta : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private Vector2Parameter result;
        [SerializeField] private bool normalizeToScreenSize = true;
    
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Index 0 is used on mobile platforms and -1 elsewhere.
            int index = UnityEngine.Application.isMobilePlatform ? 0 : -1;
            
            var eventData = AdvancedInputModule.Current.GetLastPointerEventDataPublic( index );
            if( eventData != null )
            {
                UnityEngine.Vector2 delta = eventData.delta;
                // Dividing by Screen.width and Screen.height turns pixels into screen fractions.
                // For example, a move of (19.2, 10.8) pixels on a 1920x1080 screen becomes (0.01,
                // 0.01).
                result.Value = normalizeToScreenSize ? new UnityEngine.Vector2( delta.x / Screen.width, delta.y / Screen.height ) : delta;
            }
        }
    }
}
