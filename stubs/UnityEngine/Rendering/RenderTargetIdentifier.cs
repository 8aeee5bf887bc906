// Part of the plain stand-in for Unity's engine API: RenderTargetIdentifier (a built-in target or a temporary's id).
namespace UnityEngine.Rendering
{
    public struct RenderTargetIdentifier
    {
        internal readonly BuiltinRenderTextureType m_Type;
        internal readonly int m_NameID;

        public RenderTargetIdentifier(BuiltinRenderTextureType type)
        {
            m_Type = type;
            m_NameID = -1;
        }

        public RenderTargetIdentifier(int nameID)
        {
            m_Type = BuiltinRenderTextureType.PropertyName;
            m_NameID = nameID;
        }

        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type) => new RenderTargetIdentifier(type);
        public static implicit operator RenderTargetIdentifier(int nameID) => new RenderTargetIdentifier(nameID);
    }
}
