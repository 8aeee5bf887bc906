// Part of the plain stand-in for Unity's engine API: GUILayoutUtility (nothing is laid out, so rects are empty).
namespace UnityEngine
{
    public partial class GUILayoutUtility
    {
        public static Rect GetLastRect() => Rect.zero;
    }
}
