// Part of the plain stand-in for Unity's engine API: the RenderTextureReadWrite enum.
namespace UnityEngine
{
    public enum RenderTextureReadWrite
    {
        Default = 0,
        Linear = 1,
        sRGB = 2
    }
}
