/// <summary>
/// The full-client download offer that the common data carries (CommonData.downloadPackage);
/// nothing reads its fields.
/// </summary>
public class DownloadPackage
{
}
