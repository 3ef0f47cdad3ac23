/// <summary>
/// 宠物最大纹章
/// </summary>
public struct MaxCrestStruct
{
    /// <summary>
    /// Default struct value is false with a null config.
    /// </summary>
    public bool isHave;                                 // 是否拥有
    public cfg.Pet.PetMaxCrestEffectConfig config;      // 纹章效果配置
}
