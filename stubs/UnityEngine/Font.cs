// Part of the plain stand-in for Unity's engine API: Font (a font asset; no glyphs).
namespace UnityEngine
{
    public sealed class Font : Object
    {
    }
}
