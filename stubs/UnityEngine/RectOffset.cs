// Part of the plain stand-in for Unity's engine API: RectOffset (holds what is set).
namespace UnityEngine
{
    public class RectOffset
    {
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
    }
}
