using Moli;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 具体渲染系统
/// </summary>
public enum ERenderSysMode
{
    /// <summary>
    /// Default value when no renderer has been chosen.
    /// </summary>
    None,									// 未设置

    SpriteRenderer,							// 使用SpriteRenderer渲染

    Image,									// 使用Image渲染
}
