// Part of the plain stand-in for Unity's engine API: Outline, a Shadow drawn around the graphic.
namespace UnityEngine.UI
{
    public class Outline : Shadow
    {
    }
}
