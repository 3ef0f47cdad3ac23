using Moli;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 事件
/// </summary>
public enum EFFECT_TYPE_EVENT
{
    /// <summary>
    /// 刷新界面
    /// </summary>
    REFRESH_VIEW
}
