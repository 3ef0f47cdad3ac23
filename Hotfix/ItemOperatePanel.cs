/*
 * Holds the item, callback, button text, maximum and current count that Open sets; Open must run
 * before the base Open so OnShow can bind the buttons and fill the item view, name and count.
 * Every change of count goes through SetNum, whether it comes from the minus, plus and max buttons
 * or from the edited input.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks how many of an item an action (drop, split, use, exchange) takes: the count stays between 1 and the maximum (the item's pile when none or -1 is given), and the button (its text given by the caller) hands the count and the item to the callback and closes.
/// </summary>
public class ItemOperatePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/itemoperatepanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public Com_Item m_Com_Item;
    public TextMeshProUGUI m_Txt_Name;
    public TMP_InputField m_Inp_Num;
    public CustomButton m_Btn_Cut;
    public CustomButton m_Btn_Add;
    public CustomButton m_Btn_Max;
    public CustomButton m_Btn_Confirm;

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
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[2] as ExportUI);
        m_Txt_Name = objs[3] as TextMeshProUGUI;
        m_Inp_Num = objs[4] as TMP_InputField;
        m_Btn_Cut = objs[5] as CustomButton;
        m_Btn_Add = objs[6] as CustomButton;
        m_Btn_Max = objs[7] as CustomButton;
        m_Btn_Confirm = objs[8] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Name = null;
        m_Inp_Num = null;
        m_Btn_Cut = null;
        m_Btn_Add = null;
        m_Btn_Max = null;
        m_Btn_Confirm = null;
    }

    private Proto_ItemData m_Item;
    private Action<int, Proto_ItemData> m_Callback;
    private string m_BtnText;
    private int m_Max;
    private int m_Num;

    public ItemOperatePanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(Proto_ItemData item, Action<int, Proto_ItemData> callback, string btnText, int maxNum = -1)
    {
        m_Item = item;
        m_Callback = callback;
        m_BtnText = btnText;
        // Math.Max keeps the maximum at least 1. For example, maxNum -1 with a pile of 7 gives 7,
        // while maxNum 0 or an empty pile gives 1.
        m_Max = Math.Max(1, maxNum < 0 ? item.Pile : maxNum);
        // Every opening starts the count at 1.
        m_Num = 1;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Cut.onClick.AddListener(() => SetNum(m_Num - 1));
        m_Btn_Add.onClick.AddListener(() => SetNum(m_Num + 1));
        m_Btn_Max.onClick.AddListener(() => SetNum(m_Max));
        // Text typed into the field is parsed with ToInt and then clamped like the buttons'
        // values.
        m_Inp_Num.onEndEdit.AddListener(text => SetNum(text.ToInt(1)));
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        m_Btn_Confirm.Title.text = m_BtnText;
        m_Com_Item.SetData(m_Item);
        m_Txt_Name.text = m_Item.Name;
        SetNum(m_Num);
    }

    /// <summary>
    /// Nothing is released here, and the fields set by Open keep their values until the next Open.
    /// </summary>
    protected override void OnDestroy()
    {
    }

    public int Num => m_Num;

    /// <summary> Sets the count, kept between 1 and the maximum. </summary>
    public void SetNum(int num)
    {
        // With a maximum of 5, a request of 9 becomes 5 and 0 becomes 1. So minus at 1 and plus at
        // the maximum leave the count unchanged.
        m_Num = Mathf.Clamp(num, 1, m_Max);
        // Writing the clamped value back replaces any out-of-range text the player typed.
        m_Inp_Num.text = m_Num.ToString();
    }

    private void OnClickConfirm()
    {
        // The callback may be null, in which case confirming only closes the panel.
        m_Callback?.Invoke(m_Num, m_Item);
        Close();
    }
}
