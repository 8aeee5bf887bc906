// Part of the plain stand-in for Unity's engine API: RectTransform (a Transform of the UI).
namespace UnityEngine
{
    public partial class RectTransform : Transform
    {
    }
}
