using UnityEngine;
public enum EUIAnimType
{
    None,
    Scale,
}
public enum EUILayer
{
    Root,
    Bottom,
    Normal,
    Popup,
    Top
}
/// <summary>
/// Each All value sets the matching Layer bit plus one more (0x03 ⊇ 0x02, 0x0C ⊇ 0x08, 0x30 ⊇
/// 0x20), so a mask test on the Layer bit also matches the All value.
/// </summary>
public enum EUIRepelType
{
    None = 0,
    CustomLayer = 0x20,
    CustomAll = 0x30,
    HideLayer = 0x08,
    HideAll = 0x0C,
    CloseLayer = 0x02,
    CloseAll = 0x03,
}
/// <summary>
/// Values start at 1, so a default(EUIState) of 0 matches none of them.
/// </summary>
public enum EUIState
{
    Init = 1,
    Loading = 2,
    IsReady = 3,
    Dispose = 4,
}
public interface IUIGeneral
{
    string GetResPath();
    void InitGeneralObjects(GameObject collectorObj);
    void ClearGeneralObjects();
}
internal struct UIAnimData
{
    public Vector3 beginValue;
    public Vector3 endValue;
    public float durationTime;
}
