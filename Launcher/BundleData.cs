/// <summary>
/// The stored file an asset is read from (ResourceManager.GetBundleData).
/// </summary>
public class BundleData
{
    /// <summary>Its path relative to the asset folders.</summary>
    public string Name;

    public BundleData(string name)
    {
        Name = name;
    }
}
