// Part of the plain stand-in for Unity's engine API: MeshRenderer (a Renderer).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
