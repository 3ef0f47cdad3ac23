/*
 * Renders one selectable row for a hang-up time option. It binds four prefab references by
 * position, then shows the hours and currency cost for one index of a warp config. A click is
 * reported back to the owner through a callback. InitGeneralObjects must run before SetData or
 * SetSelect, because both use the bound references; ClearGeneralObjects drops those references and
 * the callback.
 */
using System;

using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class Com_TransferOnHookItem : IUIGeneral
{
    /// 资源路径
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/com_transferonhookitem.prefab";

    /// <summary>
    /// Set by InitGeneralObjects; OnInit also takes the CustomButton from this collector's
    /// GameObject, so the row root must carry that button.
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 选中背景
    /// </summary>
    public Image m_Img_Select;
    /// <summary>
    /// 时间
    /// </summary>
    public TextMeshProUGUI m_Txt_Time;
    /// <summary>
    /// 花费
    /// </summary>
    public TextMeshProUGUI m_Txt_Cost;
    public Com_Money2 m_Com_Money2;

    /// <summary>
    /// Together with m_Index, identifies which Cycle and Cost entry this row displays; both go to
    /// the owner's callback on click.
    /// </summary>
    private cfg.Other.UniversalWarpConfig m_Config;
    private Action<int, int> m_Action;
    private CustomButton m_Button;
    public int m_Index;
    private string m_Uid;
    private void OnInit()
    {
        m_Button = this.collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }
    private void OnClear()
    {
        // With the callback nulled, a later click does nothing because OnClickBtnCallback invokes
        // it null-conditionally.
        m_Action = null;
    }
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slots 0 to 3 are read by position, so the prefab's ReferenceMap order must match these
        // assignments.
        UnityEngine.Object[] objs = collector.ReferenceMap;

        this.m_Img_Select = objs[0] as Image;
        this.m_Txt_Time = objs[1] as TextMeshProUGUI;
        this.m_Txt_Cost = objs[2] as TextMeshProUGUI;

        this.m_Com_Money2 = new Com_Money2();
        m_Com_Money2.InitGeneralObjects(objs[3] as ExportUI);

        // Runs last so that the button lookup happens after collector has been assigned.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_Select = null;
        this.m_Txt_Time = null;
        this.m_Txt_Cost = null;
        this.m_Com_Money2.ClearGeneralObjects();
        this.m_Com_Money2 = null;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(cfg.Other.UniversalWarpConfig config, int index, Action<int, int> action)
    {
        this.m_Config = config;
        this.m_Action = action;
        this.m_Index = index;

        // Cycle holds seconds and integer division keeps whole hours: 7200 shows 2, while 5400
        // shows 1.
        this.m_Txt_Time.text = string.Format("挂机时间{0}小时", config.Cycle[index] / 3600);
        // The Cost entry at the same index supplies the currency id and amount; the amount is
        // colored against the main player's holdings.
        this.m_Com_Money2.SetData(PlayerDataHolder.MainPlayerUid, (PROTO_CURRENCY)config.Cost[index].Id, config.Cost[index].Count, "#8E460F", "#E16427");

    }

    /// <summary>
    /// 设置选中
    /// </summary>
    public void SetSelect(bool select)
    {
        // Selected rows show the highlight image and use the darker text color on both labels.
        this.m_Img_Select.gameObject.SetActive(select);
        this.m_Txt_Time.color = select ? new Color32(87, 72, 59, 255) : new Color32(162, 119, 81, 255);
        this.m_Txt_Cost.color = select ? new Color32(87, 72, 59, 255) : new Color32(162, 119, 81, 255);
    }

    private void OnClickBtnCallback()
    {
        // Reports the config Id and the row index so the owner can tell which option of which
        // config was picked.
        m_Action?.Invoke(m_Config.Id, m_Index);
    }
}
