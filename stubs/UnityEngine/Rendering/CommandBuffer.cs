// Part of the plain stand-in for Unity's engine API: CommandBuffer (its commands, run when a camera renders; no
// pixels: temporaries are got and released, global textures are set).
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public class CommandBuffer
    {
        readonly List<Action<Camera, Dictionary<int, RenderTexture>>> m_Commands = new List<Action<Camera, Dictionary<int, RenderTexture>>>();

        public string name { get; set; } = string.Empty;

        // Width and height below zero are the camera's pixel size divided by their absolute value.
        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter)
        {
            m_Commands.Add((camera, temporaries) =>
            {
                RenderTexture texture = RenderTexture.GetTemporary(width < 0 ? camera.pixelWidth / -width : width, height < 0 ? camera.pixelHeight / -height : height, depthBuffer);
                texture.filterMode = filter;
                temporaries[nameID] = texture;
            });
        }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest) => Blit(source, dest, null);

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat)
        {
            m_Commands.Add((camera, temporaries) => Graphics.Blit(Resolve(source, camera, temporaries), Resolve(dest, camera, temporaries), mat));
        }

        public void SetGlobalTexture(string name, RenderTargetIdentifier value)
        {
            m_Commands.Add((camera, temporaries) => Shader.SetGlobalTexture(name, Resolve(value, camera, temporaries)));
        }

        static RenderTexture Resolve(RenderTargetIdentifier target, Camera camera, Dictionary<int, RenderTexture> temporaries)
        {
            if (target.m_Type == BuiltinRenderTextureType.PropertyName) return temporaries.TryGetValue(target.m_NameID, out RenderTexture texture) ? texture : null;
            return target.m_Type == BuiltinRenderTextureType.CurrentActive ? RenderTexture.active : camera.targetTexture;
        }

        // Runs the commands for the camera; the temporaries it got are released afterwards.
        internal void Execute(Camera camera)
        {
            Dictionary<int, RenderTexture> temporaries = new Dictionary<int, RenderTexture>();
            foreach (Action<Camera, Dictionary<int, RenderTexture>> command in m_Commands) command(camera, temporaries);
            foreach (RenderTexture texture in temporaries.Values) RenderTexture.ReleaseTemporary(texture);
        }
    }
}
