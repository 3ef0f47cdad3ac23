// Stand-in for the Unity engine: UnityEngine.Rendering types. CommandBuffer records nothing; rendering draws nothing.
using System;

namespace UnityEngine.Rendering
{
    /// <summary>
    /// Camera events, render target identifiers and a command buffer: BuiltinRenderTextureType
    /// lists fewer values than Unity's, and each CommandBuffer call only bumps a private count
    /// where Unity queues a GPU command, so Clear and Dispose just zero that count.
    /// </summary>
    public enum CameraEvent { BeforeDepthTexture, AfterDepthTexture, BeforeDepthNormalsTexture, AfterDepthNormalsTexture, BeforeGBuffer, AfterGBuffer, BeforeLighting, AfterLighting, BeforeFinalPass, AfterFinalPass, BeforeForwardOpaque, AfterForwardOpaque, BeforeImageEffectsOpaque, AfterImageEffectsOpaque, BeforeSkybox, AfterSkybox, BeforeForwardAlpha, AfterForwardAlpha, BeforeImageEffects, AfterImageEffects, AfterEverything, BeforeReflections, AfterReflections, BeforeHaloAndLensFlares, AfterHaloAndLensFlares }
    public enum BuiltinRenderTextureType { PropertyName = -4, BufferPtr = -3, RenderTexture = -2, None = 0, CurrentActive = 1, CameraTarget = 2, Depth = 3, DepthNormals = 4 }

    public struct RenderTargetIdentifier
    {
        public readonly BuiltinRenderTextureType type;
        public readonly Texture texture;
        public readonly int nameID;
        public RenderTargetIdentifier(BuiltinRenderTextureType type) { this.type = type; texture = null; nameID = 0; }
        public RenderTargetIdentifier(Texture tex) { type = BuiltinRenderTextureType.RenderTexture; texture = tex; nameID = 0; }
        public RenderTargetIdentifier(int nameID) { type = BuiltinRenderTextureType.PropertyName; texture = null; this.nameID = nameID; }
        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type) => new RenderTargetIdentifier(type);
        public static implicit operator RenderTargetIdentifier(Texture tex) => new RenderTargetIdentifier(tex);
        public static implicit operator RenderTargetIdentifier(int nameID) => new RenderTargetIdentifier(nameID);
    }

    public class CommandBuffer : IDisposable
    {
        public string name { get; set; } = "";
        int commands;
        void Record() => commands++;
        public void Clear() => commands = 0;
        public void Dispose() => commands = 0;
        public void SetRenderTarget(RenderTargetIdentifier rt) => Record();
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor) => Record();
        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex, int shaderPass, MaterialPropertyBlock properties) => Record();
        public void DrawRenderer(Renderer renderer, Material material, int submeshIndex, int shaderPass) => Record();
    }
}
