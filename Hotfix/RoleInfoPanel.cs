/*
 * Hosts five tabs for the selected player; turning a tab's toggle on calls its Show method. Each
 * Show first hides every child, so only one appears under m_Obj_Default. The role, cosmetics, ride
 * and BP children are created on first use and then kept, only hidden, so their state survives tab
 * switches. The title tab instead closes any open RoleTitleChildPanel and sends a request. The uid
 * is read once per showing, and the opening tab is set without firing its toggle event.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The selected character's screen: the role tab (RoleChildPanel), the cosmetics tab (RoleEffectsChildPanel), the title tab, which asks the server for the titles (its reply opens RoleTitleChildPanel under m_Obj_Default), the ride tab (PetRideChildPanel) and the BP tab (RoleBPChildPanel).
/// </summary>
public class RoleInfoPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/roleinfopanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public CustomToggle m_Tog_Role;
    public CustomToggle m_Tog_Effects;
    public CustomToggle m_Tog_Title;
    public GameObject m_Obj_Default;
    public CustomToggle m_Tog_Ride;
    public CustomToggle m_Tog_BP;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Tog_Role = objs[2] as CustomToggle;
        m_Tog_Effects = objs[3] as CustomToggle;
        m_Tog_Title = objs[4] as CustomToggle;
        m_Obj_Default = objs[5] as GameObject;
        m_Tog_Ride = objs[6] as CustomToggle;
        m_Tog_BP = objs[7] as CustomToggle;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Tog_Role = null;
        m_Tog_Effects = null;
        m_Tog_Title = null;
        m_Obj_Default = null;
        m_Tog_Ride = null;
        m_Tog_BP = null;
    }

    private string m_Uid;
    /// <summary>
    /// Chooses the opening tab in OnShow and is also passed to the cosmetics child, but only when
    /// that child is first created.
    /// </summary>
    private bool m_IsOpenFromBullet;
    private RoleChildPanel m_RoleChild;
    private RoleEffectsChildPanel m_EffectsChild;
    private PetRideChildPanel m_RideChild;
    private RoleBPChildPanel m_BPChild;

    public RoleInfoPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary> isOpenFromBullet opens on the cosmetics tab, as the barrage settings do. </summary>
    public void Open(bool isOpenFromBullet)
    {
        m_IsOpenFromBullet = isOpenFromBullet;
        base.Open();
    }

    protected override void OnShow()
    {
        // Read once per showing; every child created while the panel stays open receives this uid.
        m_Uid = PlayerDataHolder.SelectPlayerUid;
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        // Only turning a toggle on reacts. The false event from the tab being left is ignored,
        // because the next Show call hides every child anyway.
        m_Tog_Role.onValueChanged.AddListener(ison => { if (ison) ShowRole(); });
        m_Tog_Effects.onValueChanged.AddListener(ison => { if (ison) ShowEffects(); });
        m_Tog_Title.onValueChanged.AddListener(ison => { if (ison) ShowTitle(); });
        m_Tog_Ride.onValueChanged.AddListener(ison => { if (ison) ShowRide(); });
        m_Tog_BP.onValueChanged.AddListener(ison => { if (ison) ShowBP(); });
        if (m_IsOpenFromBullet)
        {
            // The toggle is set without invoking its listener, and ShowEffects is called directly,
            // so the tab opens once.
            m_Tog_Effects.SetIsOnWithoutInvoke(true);
            ShowEffects();
        }
        else
        {
            m_Tog_Role.SetIsOnWithoutInvoke(true);
            ShowRole();
        }
    }

    protected override void OnDestroy()
    {
        // Only the references are dropped here. The next showing builds fresh children through
        // GetChildPanel because these fields are null.
        m_RoleChild = null;
        m_EffectsChild = null;
        m_RideChild = null;
        m_BPChild = null;
    }

    private void HideChildren()
    {
        m_RoleChild?.SetHide(true);
        m_EffectsChild?.SetHide(true);
        m_RideChild?.SetHide(true);
        m_BPChild?.SetHide(true);
        // The title child is not kept in a field, since it is opened elsewhere. It is found by
        // type and closed, so switching tabs removes it.
        var title = UIManager.FindChildPanelByType<RoleTitleChildPanel>();
        if (title != null) title.Close();
    }

    private void ShowRole()
    {
        HideChildren();
        // A child is built only the first time its tab is chosen; later choices just unhide the
        // same instance.
        if (m_RoleChild == null)
        {
            m_RoleChild = UIManager.GetChildPanel<RoleChildPanel>();
            m_RoleChild.Open(this, m_Obj_Default.transform, PlayerDataHolder.GetPlayerFromUid(m_Uid), m_Uid);
        }
        m_RoleChild.SetHide(false);
    }

    private void ShowEffects()
    {
        HideChildren();
        if (m_EffectsChild == null)
        {
            m_EffectsChild = UIManager.GetChildPanel<RoleEffectsChildPanel>();
            m_EffectsChild.Open(this, m_Obj_Default.transform, m_Uid, m_IsOpenFromBullet);
        }
        m_EffectsChild.SetHide(false);
    }

    private void ShowTitle()
    {
        HideChildren();
        // Nothing is shown here directly; the area is already cleared, and the title list appears
        // only once the reply arrives.
        Manager<SkinManager>.Instance.SendTitleEx("获取称号数据", m_Uid);
    }

    private void ShowRide()
    {
        HideChildren();
        if (m_RideChild == null)
        {
            m_RideChild = UIManager.GetChildPanel<PetRideChildPanel>();
            m_RideChild.Open(this, m_Obj_Default.transform, m_Uid);
        }
        m_RideChild.SetHide(false);
    }

    private void ShowBP()
    {
        HideChildren();
        if (m_BPChild == null)
        {
            m_BPChild = UIManager.GetChildPanel<RoleBPChildPanel>();
            m_BPChild.Open(this, m_Obj_Default.transform, m_Uid);
        }
        m_BPChild.SetHide(false);
    }
}
