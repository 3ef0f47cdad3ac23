/// <summary>
/// Shows one source entry for an item in the item info panel and sends the player to that source
/// when it is clicked. InitGeneralObjects binds the title text from the reference collector and
/// hooks the button's click, Show stores the source and item ids and fills the title from the item
/// resource config, and OnClick hands both ids to ItemManager. ClearGeneralObjects drops the
/// references and resets the source id.
/// </summary>
[Hotfix]
public class Com_ItemSource : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_itemsource.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    private int m_SourceId = -1;
    private int m_ItemId = -1;
    private UnityEngine.UI.Button m_Button;
    private void OnInit()
    {
        // The button sits on the collector's own object; without one, no click handler is
        // registered.
        m_Button = collector.GetComponent<UnityEngine.UI.Button>();
        if (m_Button != null)
        {
            m_Button.onClick.AddListener(this.OnClick);
        }
    }
    private void OnClear()
    {
        m_Button = null;
        // Putting the source id back to -1 makes OnClick do nothing until Show is called again;
        // the item id is left as it was.
        m_SourceId = -1;
    }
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
        m_Txt_Title = references[0] as TMPro.TextMeshProUGUI;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Title = null;
    }
    public void Show(int sourceId, int itemId)
    {
        m_ItemId = itemId;
        m_SourceId = sourceId;
        // With no config row for the id, the object is neither activated nor retitled, but both
        // ids are already stored.
        var config = Manager<cfg.ConfigManager>.Instance.GetTbItemResourceConfig().GetOrDefault(sourceId);
        if (config != null)
        {
            collector.gameObject.SetActive(true);
            m_Txt_Title.text = config.ShowName;
        }
    }
    public void Hide()
    {
        collector.gameObject.SetActive(false);
    }
    private void OnClick()
    {
        if (m_SourceId == -1)
        {
            return;
        }
        Manager<ItemManager>.Instance.GoToSource(m_SourceId, m_ItemId);
        // After navigating, EXIT_ITEMINFO is sent so that listeners such as EquipComparePanel
        // close themselves.
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }
}
