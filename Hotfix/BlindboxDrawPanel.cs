/*
 * Shows the blind box draw from a Proto_SC_BlindBox reply and sends draw requests. OnShow fills in
 * the costs from the base config and listens to ActivityManager. Every BlindboxDraw event replaces
 * the stored reply and rebuilds the result text. Draw builds the request and either sends it at
 * once or hands it to BlindboxConfirmPanel as a callback.
 */
using System.Collections.Generic;
using System.Text;
using cfg;
using Hotfix.Core;
using TMPro;
using UnityEngine;

/// <summary>
/// The mystery blind box draw, opened from the sidebar through the server's "获取数据" reply
/// (ActivityManager). A draw is confirmed on BlindboxConfirmPanel unless the player turned the
/// reminder off, then "开始抽奖" is sent; each reply shows the boxes it holds.
/// </summary>
public class BlindboxDrawPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/blindboxdrawpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public CustomButton m_Btn_AllAward;
    public CustomButton m_Btn_DrawOne;
    public CustomButton m_Btn_DrawMax;
    public TextMeshProUGUI m_Txt_OneCost;
    public TextMeshProUGUI m_Txt_MaxCost;
    public TextMeshProUGUI m_Txt_Result;

    private Proto_SC_BlindBox m_Info;
    private MEventHandle m_EventHandle;

    public BlindboxDrawPanel() : base(EUILayer.Normal, EUIRepelType.NullRepel, EUIRepelType.NullRepel)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Btn_Close = objects[0] as CustomButton;
        m_Btn_AllAward = objects[1] as CustomButton;
        m_Btn_DrawOne = objects[2] as CustomButton;
        m_Btn_DrawMax = objects[3] as CustomButton;
        m_Txt_OneCost = objects[4] as TextMeshProUGUI;
        m_Txt_MaxCost = objects[5] as TextMeshProUGUI;
        m_Txt_Result = objects[6] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Btn_AllAward = null;
        m_Btn_DrawOne = null;
        m_Btn_DrawMax = null;
        m_Txt_OneCost = null;
        m_Txt_MaxCost = null;
        m_Txt_Result = null;
    }

    public void Open(Proto_SC_BlindBox info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_AllAward.onClick.AddListener(() => UIManager.GetUIPanel<BlindboxAllAwardPanel>().Open(1));
        var config = ConfigManager.Instance.GetTbBlindBoxBaseConfig();
        m_Btn_DrawOne.onClick.AddListener(() => Draw(1));
        // The config is captured, so the max draw uses the table that was read when the panel was
        // shown.
        m_Btn_DrawMax.onClick.AddListener(() => Draw(config.MaxDraw));
        m_Txt_OneCost.text = Cost(1).ToString();
        m_Txt_MaxCost.text = Cost(config.MaxDraw).ToString();
        // The handle is kept so that OnDestroy can remove this exact listener.
        m_EventHandle = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // The null-conditional call skips removal when the event list is null.
        Manager<ActivityManager>.Instance.OnEvent?.Remove(m_EventHandle);
        m_Info = null;
    }

    /// <summary>
    /// Draws of DiscountNums boxes or more cost DiscountCost a box, others SingleCost.
    /// </summary>
    public static int Cost(int nums)
    {
        var config = ConfigManager.Instance.GetTbBlindBoxBaseConfig();
        // With DiscountNums 10, DiscountCost 90 and SingleCost 100, Cost(1) is 100 and Cost(10) is
        // 900. A DiscountNums of 0 or less never applies the discount.
        return nums * (config.DiscountNums > 0 && nums >= config.DiscountNums ? config.DiscountCost : config.SingleCost);
    }

    private void Draw(int nums)
    {
        // The uid is read at click time, so the callback sends the uid of the reply shown at that
        // moment, even if it is invoked later.
        string uid = m_Info.KUid;
        var indexs = new List<int>();
        // The request lists positions 0 to nums-1, for example 0 to 9 for ten draws.
        for (int i = 0; i < nums; i++)
        {
            indexs.Add(i);
        }
        System.Action send = () => Manager<ActivityManager>.Instance.SendBlindboxDraw("开始抽奖", uid, indexs);
        if (PlayerDataHolder.BlindboxTipFlag)
        {
            send();
        }
        else
        {
            // The confirm panel shows the same cost that the buttons display, and it holds the
            // send callback instead of sending directly.
            UIManager.GetUIPanel<BlindboxConfirmPanel>().Open(Cost(nums), send);
        }
    }

    private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
    {
        if (type == ACTIVITY_TYPE_EVENT.BlindboxDraw)
        {
            // The reply replaces the stored one, so later draws use its KUid.
            m_Info = obj as Proto_SC_BlindBox;
            RefreshUI();
        }
    }

    private void RefreshUI()
    {
        var items = ConfigManager.Instance.GetTbItemConfig();
        var text = new StringBuilder();
        foreach (var bag in m_Info.BagInfo)
        {
            var config = items.GetOrDefault(bag.Item.Id);
            // An item missing from the table shows its numeric id, and a Pile of 0 is shown as x1.
            text.AppendLine($"{(config != null ? config.Name : bag.Item.Id.ToString())} x{System.Math.Max(1, bag.Item.Pile)}");
        }
        m_Txt_Result.text = text.ToString();
    }
}
