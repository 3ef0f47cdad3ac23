/// <summary>
/// 渲染模式
/// </summary>
public enum ERenderMode
{
    /// <summary>
    /// Implicit values from 0 in declaration order; callers only compare and switch on names.
    /// </summary>
    None,
    UI,
    Spine,
    ModelCharacterRoot,
    UICharacterRoot,
    SpriteRender,
    Image,
    Scene,
    Render2D,
}
