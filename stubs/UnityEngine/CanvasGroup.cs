// Part of the plain stand-in for Unity's engine API: CanvasGroup (the alpha of a UI element and its children).
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}
