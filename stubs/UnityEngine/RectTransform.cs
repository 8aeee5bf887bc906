// Part of the plain stand-in for Unity's engine API: RectTransform (a Transform of the UI).
namespace UnityEngine
{
    // The rectangle hangs in its parent's rect (an empty one at the origin when the parent is no RectTransform):
    // anchoredPosition is the pivot's offset from the anchors' reference point and moves localPosition with it;
    // the size is sizeDelta plus the part of the parent's size that the anchors span.
    public partial class RectTransform : Transform
    {
        internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        internal Vector2 m_SizeDelta = new Vector2(100f, 100f);

        Rect ParentRect => m_Parent is RectTransform parent ? parent.rect : default(Rect);

        Vector2 AnchorReference
        {
            get
            {
                Rect parentRect = ParentRect;
                return parentRect.min + Vector2.Scale(parentRect.size, m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot));
            }
        }

        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference;
            set
            {
                Vector2 position = value + AnchorReference;
                localPosition = new Vector3(position.x, position.y, m_LocalPosition.z);
            }
        }

        public Vector3 anchoredPosition3D
        {
            get
            {
                Vector2 position = anchoredPosition;
                return new Vector3(position.x, position.y, m_LocalPosition.z);
            }
            set
            {
                Vector2 position = (Vector2)value + AnchorReference;
                localPosition = new Vector3(position.x, position.y, value.z);
            }
        }

        // Anchors and pivot keep the anchored position, as when set from a script.
        public Vector2 anchorMin
        {
            get => m_AnchorMin;
            set { Vector2 kept = anchoredPosition; m_AnchorMin = value; anchoredPosition = kept; }
        }

        public Vector2 anchorMax
        {
            get => m_AnchorMax;
            set { Vector2 kept = anchoredPosition; m_AnchorMax = value; anchoredPosition = kept; }
        }

        public Vector2 pivot
        {
            get => m_Pivot;
            set { Vector2 kept = anchoredPosition; m_Pivot = value; anchoredPosition = kept; }
        }

        public Vector2 sizeDelta
        {
            get => m_SizeDelta;
            set => m_SizeDelta = value;
        }

        // The lower left corner's offset from the lower left anchor.
        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot);
            set
            {
                Vector2 change = value - offsetMin;
                m_SizeDelta -= change;
                anchoredPosition += Vector2.Scale(change, Vector2.one - m_Pivot);
            }
        }

        // The upper right corner's offset from the upper right anchor.
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot);
            set
            {
                Vector2 change = value - offsetMax;
                m_SizeDelta += change;
                anchoredPosition += Vector2.Scale(change, m_Pivot);
            }
        }

        // In the local space, around the pivot.
        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta + Vector2.Scale(ParentRect.size, m_AnchorMax - m_AnchorMin);
                return new Rect(-Vector2.Scale(m_Pivot, size), size);
            }
        }
    }
}
