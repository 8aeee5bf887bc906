// Part of the plain stand-in for Unity's engine API: GUIStyleState (holds what is set).
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; }
        public Texture2D background { get; set; }
    }
}
