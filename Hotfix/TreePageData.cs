/// <summary>
/// One node of a two-level tree list (a group and its entries): the node's own index, the index of
/// its group for a child, and the label shown on its button.
/// </summary>
public struct TreePageData
{
    public int index;
    public int fatherIndex;
    public string name;
}
