// Part of the plain stand-in for Unity's engine API: RectTransformUtility, screen points on UI rectangles.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // Where the ray through the screen point (from the camera, or straight into an overlay canvas) meets the
        // rectangle's plane.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            Ray ray = cam != null ? cam.ScreenPointToRay(screenPoint) : new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward);
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
            if (!plane.Raycast(ray, out float distance)) return false;
            worldPoint = ray.GetPoint(distance);
            return true;
        }
    }
}
