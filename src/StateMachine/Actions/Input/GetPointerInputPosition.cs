/*
 * Finds the world-space point under the last pointer event reported by
 * AdvancedInputModule.Current, once on state entry. If onSurface is set and the pointer is over a
 * RectTransform, that object becomes the surface output. The event's screen position is then
 * projected onto that rectangle's plane using the event's press camera. The position is written
 * only if every step succeeds.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;
using elbeRo.Input;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Returns the world position of the last touch / mouse pointer event on the surface under the pointer.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Pointer Input Position")]
    public sealed class GetPointerInputPosition : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private Vector3Parameter position;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional )] private GameObjectParameter surface;
        [SerializeField] private bool onSurface = true;
    
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            RectTransform root = null;
            // Index 0 is used on mobile platforms and -1 elsewhere. -1 is the pointer id that
            // Unity's pointer input modules use for the left mouse button.
            int index = UnityEngine.Application.isMobilePlatform ? 0 : -1;
            
            var eventData = AdvancedInputModule.Current.GetLastPointerEventDataPublic( index );
            if( onSurface && eventData != null && eventData.pointerEnter != null && eventData.pointerEnter.transform is RectTransform )
            {
                root = eventData.pointerEnter.transform as RectTransform;
                surface.Value = root.gameObject;
            }
            
            UnityEngine.Vector3 worldPos;
            // When onSurface is false, root stays null and the position is never written. The
            // projection also returns false when the ray misses the rectangle's plane, and the old
            // value is then kept.
            if( eventData != null && root && RectTransformUtility.ScreenPointToWorldPointInRectangle( root, eventData.position, eventData.pressEventCamera, out worldPos ) )
            {
                position.Value = worldPos;
            }
        }
    }
}
