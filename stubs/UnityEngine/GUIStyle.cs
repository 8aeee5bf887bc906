// Part of the plain stand-in for Unity's engine API: GUIStyle (holds what is set).
namespace UnityEngine
{
    public partial class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState onHover { get; set; } = new GUIStyleState();
        public RectOffset padding { get; set; } = new RectOffset();
        public int fontSize { get; set; }
        public bool wordWrap { get; set; }

        // A style named after one of the skin's styles ("box", "label").
        public static implicit operator GUIStyle(string str) => new GUIStyle();
    }
}
