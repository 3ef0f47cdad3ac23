/// <summary>
/// Which kind of file a url is asked for (FileUtil.GetUrl).
/// </summary>
public enum LoadPathType
{
    Normal = 0,
    MasterPath = 1,
    InstallPath = 2,
}
