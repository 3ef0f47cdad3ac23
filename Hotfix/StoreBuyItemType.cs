using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Item kinds offered in the store.
/// </summary>
public enum StoreBuyItemType
{
    /// <summary>
    ///  普通类型
    /// </summary>
    Normal,
    /// <summary>
    ///  宠物
    /// </summary>
    Pet,
    /// <summary>
    ///  皮肤
    /// </summary>
    Skin
}
