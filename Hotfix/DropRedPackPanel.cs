/*
 * Shows one selected red pack as a dialog with two views: an unopened view with an open button,
 * and an opened view showing the reward won. Open copies RedPackManager's SelectRedPack before
 * showing. OnShow wires the close and open buttons, subscribes to the manager's event, sets the
 * icon and name in both views from the pack's Sky and Name, and picks a view from the manager's
 * latest drop result. Clicking open requests this pack by RedId, and each non-NONE event redraws
 * the view; OnDestroy unsubscribes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using cfg.Item;
using Moli;
using Hotfix.Core;
using TMPro;
using System.Collections.Generic;

public class DropRedPackPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/dropredpack/dropredpackpanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_Close;
    public UnityEngine.GameObject m_Obj_NotRoot;
    public UnityEngine.GameObject m_Obj_NotIcon1;
    public UnityEngine.GameObject m_Obj_NotIcon2;
    public UnityEngine.GameObject m_Obj_NotIcon3;
    public TMPro.TextMeshProUGUI m_Txt_NotName;
    public CustomButton m_Btn_Open;
    public UnityEngine.GameObject m_Obj_OpenRoot;
    public UnityEngine.GameObject m_Obj_OpenIcon1;
    public UnityEngine.GameObject m_Obj_OpenIcon2;
    public UnityEngine.GameObject m_Obj_OpenIcon3;
    public TMPro.TextMeshProUGUI m_Txt_OpenName;
    public Com_PetAndItem m_Com_PetAndItem;

    public string GetResPath() { return RESPATH; }
    
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Indices 0 to 12 must match the prefab's collector order; entry 12 is bound to a new
    /// Com_PetAndItem wrapper.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var ReferenceMap = collector.ReferenceMap;
        
        m_Btn_Close = ReferenceMap[0] as Button;
        m_Obj_NotRoot = ReferenceMap[1] as GameObject;
        m_Obj_NotIcon1 = ReferenceMap[2] as GameObject;
        m_Obj_NotIcon2 = ReferenceMap[3] as GameObject;
        m_Obj_NotIcon3 = ReferenceMap[4] as GameObject;
        m_Txt_NotName = ReferenceMap[5] as TMPro.TextMeshProUGUI;
        m_Btn_Open = ReferenceMap[6] as CustomButton;
        m_Obj_OpenRoot = ReferenceMap[7] as GameObject;
        m_Obj_OpenIcon1 = ReferenceMap[8] as GameObject;
        m_Obj_OpenIcon2 = ReferenceMap[9] as GameObject;
        m_Obj_OpenIcon3 = ReferenceMap[10] as GameObject;
        m_Txt_OpenName = ReferenceMap[11] as TMPro.TextMeshProUGUI;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(ReferenceMap[12] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Obj_NotRoot = null;
        m_Obj_NotIcon1 = null;
        m_Obj_NotIcon2 = null;
        m_Obj_NotIcon3 = null;
        m_Txt_NotName = null;
        m_Btn_Open = null;
        m_Obj_OpenRoot = null;
        m_Obj_OpenIcon1 = null;
        m_Obj_OpenIcon2 = null;
        m_Obj_OpenIcon3 = null;
        m_Txt_OpenName = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
    }

    /// <summary>
    /// Copied from the manager's selection in Open; it supplies the Sky, Name and RedId used
    /// throughout.
    /// </summary>
    private RedPackData m_RedPackData;
    /// <summary>
    /// Kept so OnDestroy can remove this panel's listener from the manager.
    /// </summary>
    private MEventHandle m_EventHandle;

    public DropRedPackPanel() : base(EUILayer.Dialog, EUIRepelType.Normal, EUIRepelType.Close, 0)
    {

    }

    public enum ViewType { EXplore }
    /// <summary>
    /// The pack comes from SelectRedPack, so the caller must set it first, as the list item's click
    /// does.
    /// </summary>
    public void Open(ViewType idx)
    {
        m_RedPackData = Manager<RedPackManager>.Instance.SelectRedPack;
        Open();
    }

    protected override void OnShow()
    {
        InitEvent();
        InitBasisShow();
    }

    private void InitEvent()
    {
        m_Btn_Close.onClick.AddListener(this.Close);
        m_Btn_Open.onClick.AddListener(OnClickOpenRedPack);
        m_EventHandle = Manager<RedPackManager>.Instance.OnEvent.Add(OnRedPackEvent);
    }

    /// <summary>
    /// Both views get the same icon and name here, so switching views later needs no further
    /// update.
    /// </summary>
    private void InitBasisShow()
    {
        m_Obj_NotIcon1.SetActive(m_RedPackData.Proto_SkyRedPackStatus.Sky == 1);
        m_Obj_NotIcon2.SetActive(m_RedPackData.Proto_SkyRedPackStatus.Sky == 2);
        m_Obj_NotIcon3.SetActive(m_RedPackData.Proto_SkyRedPackStatus.Sky == 3);

        m_Obj_OpenIcon1.SetActive(m_RedPackData.Proto_SkyRedPackStatus.Sky == 1);
        m_Obj_OpenIcon2.SetActive(m_RedPackData.Proto_SkyRedPackStatus.Sky == 2);
        m_Obj_OpenIcon3.SetActive(m_RedPackData.Proto_SkyRedPackStatus.Sky == 3);

        m_Txt_NotName.text = m_RedPackData.Proto_SkyRedPackStatus.Name;
        m_Txt_OpenName.text = m_RedPackData.Proto_SkyRedPackStatus.Name;
        RefreshRedPack();
    }

    private void RefreshRedPack()
    {
        // An empty Ret keeps the unopened view. Otherwise only the first result's type, id and
        // count fill the reward display; with three results, only the first is shown.
        var redPack = Manager<RedPackManager>.Instance.Proto_SkyDropRedPack;
        m_Obj_NotRoot.SetActive(redPack.Ret.Count == 0);
        m_Obj_OpenRoot.SetActive(redPack.Ret.Count != 0);
        if (redPack.Ret.Count > 0)
        {
            int tp = redPack.Ret[0].Tp;
            m_Com_PetAndItem.SetData(tp, redPack.Ret[0].Id, redPack.Ret[0].Count, Vector2.zero,false,false);
        }
    }

    private void OnRedPackEvent(RED_PACK type, object _obj)
    {
        // NONE events are ignored; any other event type redraws from the manager's current result.
        if (type == RED_PACK.NONE)
            return;
        
        RefreshRedPack();
    }

    private void OnClickOpenRedPack()
    {
        // Only sends the request; the view changes when the manager raises its event and
        // RefreshRedPack runs.
        Manager<RedPackManager>.Instance.RequestRedPack(m_RedPackData.RedId);
    }

    protected override void OnDestroy()
    {
        m_RedPackData = null;
        // Removes the listener so the manager no longer calls into this panel after it is
        // destroyed.
        Manager<RedPackManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
    }
}
