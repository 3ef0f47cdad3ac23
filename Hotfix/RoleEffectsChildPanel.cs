/*
 * A tab strip of six effect categories for the character given by uid. It asks SkinManager for a
 * category's data and shows the matching child panel when the reply arrives. OnShow subscribes to
 * SkinManager events, builds the tab labels and loads the scroll view. The scroll view calls
 * OnCellValidCallback for each cell, which creates or reuses a Com_PageToggle keyed by the cell's
 * instance ID. One frame after loading, OnFrameCallback clicks either the first tab or the tab at
 * index 4. A tab click sends a request, and the FRAME reply's type string picks which of six child
 * panels to open or refresh while the other five are hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoleEffectsChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/roleeffectschildpanel.prefab";

    public ReferenceCollector collector;
    public LoopGridScroll m_GRoll_LeftTypeScrollView;
    public Com_PageToggle m_Com_LeftPageToggle;

    /// <summary>
    /// This uid is sent with every tab request, and it is replaced by the uid carried in each FRAME
    /// reply.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Set by Open and cleared in OnDestroy; when it is true, the auto-click after loading picks
    /// the tab at index 4 instead of index 0.
    /// </summary>
    public bool isOpenFromBullet;

    private List<string> m_LeftTypeNames;
    /// <summary>
    /// Keyed by the cell GameObject's instance ID, so a cell that the scroll view reuses keeps a
    /// single Com_PageToggle.
    /// </summary>
    private Dictionary<int, Com_PageToggle> m_LeftPageToggles;
    /// <summary>
    /// Instance IDs of the cells last bound to index 0 and index 4, recorded in OnCellValidCallback
    /// and read by OnFrameCallback.
    /// </summary>
    private int m_firstID;
    private int m_barrageID;

    /// <summary>
    ///   获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var nameKeyPairs = collector.ReferenceMap;
        // Slot 0 is the scroll view; slot 1 is an ExportUI wrapped in its own Com_PageToggle.
        m_GRoll_LeftTypeScrollView = nameKeyPairs[0] as LoopGridScroll;
        m_Com_LeftPageToggle = new Com_PageToggle();
        m_Com_LeftPageToggle.InitGeneralObjects(nameKeyPairs[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_GRoll_LeftTypeScrollView = null;
        m_Com_LeftPageToggle.ClearGeneralObjects();
        m_Com_LeftPageToggle = null;
    }

    /// <summary>
    /// Stores the uid and the flag before handing off to the two-argument Open.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid, bool isopenFromBullt)
    {
        m_Uid = uid;
        isOpenFromBullet = isopenFromBullt;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        TrustEventHandle(Manager<SkinManager>.Instance.OnEvent.Add(OnEffectsEvent));
        // The list order is the tab order. Index 4 must stay the "弹 幕" entry because m_barrageID
        // is recorded for rIndex 4. OnClickLeftPageTogglesCallback switches on these exact
        // strings, inner spaces included, so a label and its case must match.
        m_LeftTypeNames = new List<string>
        {
            "头像框",
            "聊天框",
            "头 饰",
            "皮 肤",
            "弹 幕",
            "光 环"
        };
        m_LeftPageToggles = new Dictionary<int, Com_PageToggle>();
        // The cell handler is set before OnShowLeftType calls Load, so the cells it produces get
        // bound.
        m_GRoll_LeftTypeScrollView.OnCellValid = OnCellValidCallback;
        OnShowLeftType();
    }

    protected override void OnDestroy()
    {
        if (m_LeftPageToggles != null)
        {
            // Every toggle created by OnCellValidCallback is cleared before the dictionary is
            // dropped.
            foreach (var c in m_LeftPageToggles) c.Value.ClearGeneralObjects();
            m_LeftPageToggles.Clear();
            m_LeftPageToggles = null;
        }

        isOpenFromBullet = false;
    }

    public void OnShowLeftType()
    {
        // Loads one cell per label, starting at index 0; m_LeftTypeNames must already be filled,
        // which OnShow does.
        m_GRoll_LeftTypeScrollView.Load(m_LeftTypeNames.Count, 0);
        // The auto-click waits one frame through Timer and relies on the cells having been bound
        // by then, so that m_firstID or m_barrageID is in m_LeftPageToggles.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }

    private void OnFrameCallback()
    {
        // Invokes the chosen tab's button click event directly, as a user tap would.
        if (isOpenFromBullet)
            m_LeftPageToggles[m_barrageID].button.onClick?.Invoke();
        else
            m_LeftPageToggles[m_firstID].button.onClick?.Invoke();
    }

    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        // The key is the instance ID, not rIndex, because the scroll view can reuse a cell object
        // for another index. That is why the label, ItemIndex and callback are rebound on every
        // call.
        var instId = rObj.GetInstanceID();
        if (!m_LeftPageToggles.ContainsKey(instId))
        {
            var item = new Com_PageToggle();
            item.InitGeneralObjects(rObj);
            m_LeftPageToggles.Add(instId, item);
        }

        var itemName = m_LeftTypeNames[rIndex];
        m_LeftPageToggles[instId].m_Txt_Name.text = itemName;
        m_LeftPageToggles[instId].m_Txt_UnName.text = itemName;
        m_LeftPageToggles[instId].ItemIndex = rIndex;
        m_LeftPageToggles[instId].SetClickCallBack(OnClickLeftPageTogglesCallback);
        // These IDs are overwritten whenever index 0 or 4 is bound again, so they follow the cell
        // that currently shows that tab.
        if (rIndex == 0) m_firstID = instId;
        if (rIndex == 4) m_barrageID = instId;
    }

    /// <summary>
    ///   左侧分页切换回调
    /// </summary>
    private void OnClickLeftPageTogglesCallback(int index)
    {
        // Walks the toggles in dictionary enumeration order and sets IsClick true only on the j-th
        // value when j equals index; all others are cleared.
        var j = 0;
        foreach (var item in m_LeftPageToggles.Values)
        {
            item.IsClick = j == index;
            j++;
        }

        // The request name comes from the clicked tab's label and is sent with m_Uid and 0. A
        // label with no matching case sends nothing.
        var clickName = m_LeftTypeNames[index];
        switch (clickName)
        {
            case "头像框":
                Manager<SkinManager>.Instance.SendFrame("获取头像框数据", m_Uid, 0);
                break;
            case "聊天框":
                Manager<SkinManager>.Instance.SendFrame("获取聊天框数据", m_Uid, 0);
                break;
            case "头 饰":
                Manager<SkinManager>.Instance.SendFrame("头饰列表", m_Uid, 0);
                break;
            case "皮 肤":
                Manager<SkinManager>.Instance.SendFrame("获取皮肤数据", m_Uid, 0);
                break;
            case "弹 幕":
                Manager<SkinManager>.Instance.SendFrame("获取观战弹幕框", m_Uid, 0);
                break;
            case "光 环":
                Manager<SkinManager>.Instance.SendFrame("角色光环列表", m_Uid, 0);
                break;
        }
    }

    #region 协议监听

    /// <summary>
    ///   角色养成界面协议监听
    /// </summary>
    private void OnEffectsEvent(SKIN_TYPE_EVENT type, object _obj)
    {
        // Only FRAME events are handled; other event types are ignored.
        switch (type)
        {
            case SKIN_TYPE_EVENT.FRAME:
                var _info = (Proto_SC_Frame)_obj;
                // Later tab requests use the uid from the reply.
                m_Uid = _info.KUid;
                var headChild = UIManager.GetChildPanel<HeadBoxChildPanel>();
                var chatChild = UIManager.GetChildPanel<ChatBoxChildPanel>();
                var skinChild = UIManager.GetChildPanel<SkinChildPanel>();
                var gearChild = UIManager.GetChildPanel<HeadGearChildPanel>();
                var barrageChild = UIManager.GetChildPanel<BarrageChildPanel>();
                var animChild = UIManager.GetChildPanel<HoleChildPanel>();
                // Each reply type shows one panel. If the panel's state is not Recycled, it is
                // opened under this panel's transform with the reply; otherwise RefreshUI passes
                // it the new data. Then that panel is unhidden and the other five are hidden. A
                // type string with no case changes no panel.
                switch (_info.Type)
                {
                    case "发送头像框数据":
                        if (headChild.eUIState != EUIState.Recycled)
                            headChild.Open(this, transform, m_Uid, _info);
                        else headChild.RefreshUI(m_Uid, _info);
                        headChild.SetHide(false);
                        chatChild.SetHide(true);
                        skinChild.SetHide(true);
                        gearChild.SetHide(true);
                        barrageChild.SetHide(true);
                        animChild.SetHide(true);
                        break;
                    case "发送聊天框数据":
                        if (chatChild.eUIState != EUIState.Recycled)
                            chatChild.Open(this, transform, m_Uid, _info);
                        else chatChild.RefreshUI(m_Uid, _info);
                        chatChild.SetHide(false);
                        headChild.SetHide(true);
                        skinChild.SetHide(true);
                        gearChild.SetHide(true);
                        barrageChild.SetHide(true);
                        animChild.SetHide(true);
                        break;
                    case "获取皮肤数据":
                        if (skinChild.eUIState != EUIState.Recycled)
                            skinChild.Open(this, transform, m_Uid, _info);
                        else skinChild.RefreshUI(m_Uid, _info);
                        skinChild.SetHide(false);
                        headChild.SetHide(true);
                        chatChild.SetHide(true);
                        gearChild.SetHide(true);
                        barrageChild.SetHide(true);
                        animChild.SetHide(true);
                        break;
                    case "发送头饰列表":
                        if (gearChild.eUIState != EUIState.Recycled)
                            gearChild.Open(this, transform, m_Uid, _info);
                        else gearChild.RefreshUI(m_Uid, _info);
                        gearChild.SetHide(false);
                        headChild.SetHide(true);
                        chatChild.SetHide(true);
                        skinChild.SetHide(true);
                        barrageChild.SetHide(true);
                        animChild.SetHide(true);
                        break;
                    case "发送观战弹幕列表":
                        if (barrageChild.eUIState != EUIState.Recycled)
                            barrageChild.Open(this, transform, m_Uid, _info);
                        else barrageChild.RefreshUI(m_Uid, _info);
                        barrageChild.SetHide(false);
                        headChild.SetHide(true);
                        chatChild.SetHide(true);
                        skinChild.SetHide(true);
                        gearChild.SetHide(true);
                        animChild.SetHide(true);
                        break;
                    case "发送角色光环列表":
                        if (animChild.eUIState != EUIState.Recycled)
                            animChild.Open(this, transform, m_Uid, _info);
                        else animChild.RefreshUI(m_Uid, _info);
                        animChild.SetHide(false);
                        headChild.SetHide(true);
                        chatChild.SetHide(true);
                        skinChild.SetHide(true);
                        gearChild.SetHide(true);
                        barrageChild.SetHide(true);
                        break;
                }

                break;
        }
    }

    #endregion
}
