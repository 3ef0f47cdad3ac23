/// <summary>
/// Pops up two item info views side by side, the selected equipment and the one it is compared
/// with, and lines them up vertically. Open stores both items, the opening source and an optional
/// click callback, then opens the panel hidden. OnShow subscribes to item events, wires the
/// background to close the panel and fills both views, and one frame later SetPosition offsets the
/// shorter view by half the height difference and unhides the panel. An EXIT_ITEMINFO event or a
/// background click closes it.
/// </summary>
[Hotfix]
public class EquipComparePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/equipcomparepanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_MaskBg;
    public Com_ItemInfo m_Com_CompareEquip;
    public Com_ItemInfo m_Com_BaseEquip;
    private Proto_ItemData m_BaseEquip;
    private Proto_ItemData m_CompareEquip;
    private ITEM_INFO_PANEL_TYPE m_OpenFrom;
    private System.Action<ITEM_INFO_CLICK_TYPE, int> m_Action;
    private UnityEngine.RectTransform m_BaseRect;
    private UnityEngine.RectTransform m_CompareRect;
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            this.InitGeneralObjects(referenceCollector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var references = collector.ReferenceMap;
        m_Btn_MaskBg = references[0] as UnityEngine.UI.Button;
        m_Com_CompareEquip = new Com_ItemInfo();
        // References 1 and 2 are ExportUI objects, each wrapped in its own Com_ItemInfo.
        m_Com_CompareEquip.InitGeneralObjects(references[1] as ExportUI);
        m_Com_BaseEquip = new Com_ItemInfo();
        m_Com_BaseEquip.InitGeneralObjects(references[2] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_MaskBg = null;
        m_Com_CompareEquip.ClearGeneralObjects();
        m_Com_CompareEquip = null;
        m_Com_BaseEquip.ClearGeneralObjects();
        m_Com_BaseEquip = null;
    }
    public EquipComparePanel() : base(EUILayer.Pop, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }
    public void Open(Proto_ItemData baseEquip, Proto_ItemData compareEquip, ITEM_INFO_PANEL_TYPE OpenFrom, System.Action<ITEM_INFO_CLICK_TYPE, int> _callback = null)
    {
        m_BaseEquip = baseEquip;
        m_CompareEquip = compareEquip;
        m_OpenFrom = OpenFrom;
        m_Action = _callback;
        this.Open();
        // The panel stays hidden until SetPosition has aligned both views and calls
        // SetHide(false).
        SetHide(true);
    }
    protected override void OnShow()
    {
        // Subscribing here lets the EXIT_ITEMINFO event that Com_ItemSource sends close this
        // panel.
        TrustEventHandle(Manager<ItemManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_MaskBg.onClick.AddListener(this.Close);
        m_BaseRect = m_Com_BaseEquip.collector.rectTransform();
        m_CompareRect = m_Com_CompareEquip.collector.rectTransform();
        ShowEuqipInfo();
    }
    protected override void OnDestroy()
    {
        m_BaseEquip = null;
        m_CompareEquip = null;
    }
    private void OnEvent(ITEM_TYPE_EVENT type, object _obj)
    {
        if (type == ITEM_TYPE_EVENT.EXIT_ITEMINFO)
        {
            Close();
        }
    }
    private void ShowEuqipInfo()
    {
        // Only the base view gets the real opening source and the callback; the compare view opens
        // as NONE without a callback. Each view receives the other item to compare against.
        m_Com_BaseEquip.SetData(m_BaseEquip, m_OpenFrom, m_CompareEquip, m_Action);
        m_Com_CompareEquip.SetData(m_CompareEquip, ITEM_INFO_PANEL_TYPE.NONE, m_BaseEquip);
        // Heights are read one frame after the new content is assigned instead of straight away.
        CommonUtils.DelayFrameDoAction(1, this.SetPosition);
    }
    private void SetPosition()
    {
        // Skips the work if the panel was closed or hidden during that frame.
        if (eUIState != EUIState.Show)
        {
            return;
        }
        float baseHeight = m_BaseRect.rect.height;
        float compareHeight = m_CompareRect.rect.height;
        // With a base height of 600 and a compare height of 400, the compare view moves up by 100;
        // equal heights move nothing.
        if (baseHeight > compareHeight)
        {
            m_CompareRect.anchoredPosition += new UnityEngine.Vector2(0, (baseHeight - compareHeight) / 2);
        }
        else if (baseHeight < compareHeight)
        {
            m_BaseRect.anchoredPosition += new UnityEngine.Vector2(0, (compareHeight - baseHeight) / 2);
        }
        SetHide(false);
    }
}
