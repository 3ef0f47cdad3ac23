/// <summary>
/// 宠物突变变化情况
/// </summary>
public struct MutationReform
{
    /// <summary>
    /// Signed ints, so a change may be negative; a default struct holds zeros.
    /// </summary>
    public int vit;
    public int str;
    public int tou;
    public int qui;
    public int mag;
}
