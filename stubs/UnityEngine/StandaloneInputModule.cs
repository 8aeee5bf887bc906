// Part of the plain stand-in for Unity's engine API: StandaloneInputModule, which follows the touches, or without
// touches the mouse, with their pointers' positions and deltas.
namespace UnityEngine.EventSystems
{
    public class StandaloneInputModule : PointerInputModule
    {
        public override void Process()
        {
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches) MovePointer(touch.fingerId, touch.position);
            }
            else
            {
                MovePointer(kMouseLeftId, Input.mousePosition);
            }
        }

        // A new pointer starts with no delta.
        void MovePointer(int id, Vector2 position)
        {
            if (GetPointerData(id, out PointerEventData data, true)) data.position = position;
            data.delta = position - data.position;
            data.position = position;
        }
    }
}
