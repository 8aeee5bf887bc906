// Part of the plain stand-in for Unity's engine API: Graphics (no pixels: a blit hands the source to the material's
// _MainTex and makes the destination the active render target, as Unity does).
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) => Blit(source, dest, null);

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            if (mat) mat.SetTexture("_MainTex", source);
            RenderTexture.active = dest;
        }

        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets)
        {
            Blit(source, dest, mat);
        }
    }
}
