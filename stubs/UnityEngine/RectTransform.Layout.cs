// Part of the plain stand-in for Unity's engine API: RectTransform sizing along an axis and its corners in the world.
namespace UnityEngine
{
    public partial class RectTransform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        // The size along the axis becomes the given one, the anchors staying where they are.
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 sizeDelta = m_SizeDelta;
            sizeDelta[i] = size - (ParentRect.size[i] * (m_AnchorMax[i] - m_AnchorMin[i]));
            m_SizeDelta = sizeDelta;
        }

        // Lower left, upper left, upper right, lower right.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin));
        }
    }
}
