// Part of the plain stand-in for Unity's engine API: LayoutUtility, the layout sizes of a RectTransform from the enabled
// LayoutElements on it (the largest one set, else 0; the preferred size is at least the minimum one).
namespace UnityEngine.UI
{
    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis)
        {
            return Largest(rect, e => axis == 0 ? e.minWidth : e.minHeight);
        }

        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            return Mathf.Max(GetMinSize(rect, axis), Largest(rect, e => axis == 0 ? e.preferredWidth : e.preferredHeight));
        }

        static float Largest(RectTransform rect, System.Func<LayoutElement, float> property)
        {
            float result = 0f;
            foreach (LayoutElement element in rect.GetComponents<LayoutElement>())
            {
                if (element.isActiveAndEnabled) result = Mathf.Max(result, property(element));
            }
            return result;
        }
    }
}
