using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 特权标识
/// </summary>
public enum PRIVILEGE_FLG
{
    /// <summary>
    /// 远程银行
    /// </summary>
    Remote_Bank = 0b0001,

    /// <summary>
    /// 远程治疗
    /// </summary>
    Remote_Cure = 0b0010,

    /// <summary>
    /// 一键修理
    /// </summary>
    Onekey_Repair = 0b0100,

    /// <summary>
    /// 一键鉴定
    /// </summary>
    Onekey_Appaisal = 0b1000,

    /// <summary>
    /// 转换加速
    /// </summary>
    Battle_Speed = 0b0001_0000,

    /// <summary>
    /// 离线加速
    /// </summary>
    Onhook_Speed = 0b0010_0000
}
