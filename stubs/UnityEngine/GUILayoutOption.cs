// Part of the plain stand-in for Unity's engine API: GUILayoutOption (a layout hint; the stand-in lays nothing out).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
    }
}
