using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The trade bank's record: what was sold and bought, with the money and the time. TradeManager
/// opens it with the first answer and refreshes it with later ones.
/// </summary>
public class ExchangeRecordPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/exchangerecordpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public LoopGridScroll m_GRoll_LogList;
    public GameObject m_Obj_Empty;

    private List<Proto_LogInfo> logs;
    private Dictionary<int, Com_TradeItem> rows;

    public ExchangeRecordPanel() : base(EUILayer.Popup, EUIRepelType.None)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_GRoll_LogList = objs[1] as LoopGridScroll;
        m_Obj_Empty = objs[2] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_GRoll_LogList = null;
        m_Obj_Empty = null;
    }

    public void Open(Proto_SC_TradeBank info)
    {
        logs = info.Logs.ToList();
        Open();
    }

    public void Refresh(Proto_SC_TradeBank info)
    {
        logs = info.Logs.ToList();
        RefreshUI();
    }

    protected override void OnShow()
    {
        rows = new Dictionary<int, Com_TradeItem>();
        m_Btn_Close.onClick.AddListener(Close);
        m_GRoll_LogList.OnCellValid = OnCellCallback;
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        foreach (var kv in rows)
        {
            kv.Value.ClearGeneralObjects();
        }
        rows = null;
        logs = null;
    }

    private void RefreshUI()
    {
        m_Obj_Empty.SetActive(logs.Count == 0);
        m_GRoll_LogList.Load(logs.Count);
    }

    private void OnCellCallback(int index, GameObject obj)
    {
        int id = obj.GetInstanceID();
        if (!rows.TryGetValue(id, out var row))
        {
            row = new Com_TradeItem();
            row.InitGeneralObjects(obj);
            rows.Add(id, row);
        }
        var log = logs[index];
        if (log.ItemType == (int)ENUM_TYPE.Item)
        {
            row.m_Com_PetAndItem.SetData(log.Item);
            row.m_Txt_Name.text = log.Item.Name;
        }
        else
        {
            row.m_Com_PetAndItem.SetData(log.Pet);
            row.m_Txt_Name.text = log.Pet.Name;
        }
        var type = (PROTO_CURRENCY)(log.PricType == 0 ? 6 : log.PricType);
        row.m_Com_Money.SetData(PlayerDataHolder.SelectPlayerUid, type, log.Pric);
        row.m_Txt_Time.text = TimeFormat.GetDateTime(log.Time.ToString()).ToString("MM-dd HH:mm");
        row.m_Btn_GetReward.gameObject.SetActive(false);
    }
}
