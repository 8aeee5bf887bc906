// Part of the plain stand-in for Unity's engine API: ContentSizeFitter, sizing its RectTransform to its layout sizes when the
// layout system (the host's part) calls SetLayoutHorizontal/SetLayoutVertical.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        [SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit { get => m_HorizontalFit; set => m_HorizontalFit = value; }
        public FitMode verticalFit { get => m_VerticalFit; set => m_VerticalFit = value; }

        public virtual void SetLayoutHorizontal() => Fit(0);

        public virtual void SetLayoutVertical() => Fit(1);

        void Fit(int axis)
        {
            RectTransform rect = (RectTransform)transform;
            FitMode fitting = axis == 0 ? m_HorizontalFit : m_VerticalFit;
            if (fitting == FitMode.MinSize)
                rect.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, LayoutUtility.GetMinSize(rect, axis));
            else if (fitting == FitMode.PreferredSize)
                rect.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, LayoutUtility.GetPreferredSize(rect, axis));
        }
    }
}
