/// <summary>
/// The render type a replacement shader draws (the RenderType tag it replaces).
/// </summary>
public enum ERenderType
{
    Opaque,
    Transparent,
    TransparentCutout,
}
