/*
 * Asks the player to confirm an exchange, showing a count and running a caller-supplied action on
 * confirmation. Open stores the count and the callback before opening. OnShow wires the three
 * buttons and writes the count into the text. Only Confirm runs the callback; Cancel and X simply
 * close the panel. When the toggle is on at confirmation, PlayerDataHolder.BlindboxTipFlag is also
 * set.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宝箱兑换确认窗口
/// </summary>
public class BlindboxConfirmPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/blindboxconfirmpanel.prefab";

    public ReferenceCollector collector;
    /// <summary>确定再弹出标题</summary>
    public TMPro.TextMeshProUGUI m_Txt_Title;
    /// <summary>道具名称</summary>
    public TMPro.TextMeshProUGUI m_Txt_Name;
    /// <summary>X</summary>
    public CustomButton m_Btn_Close;
    /// <summary>道具图标</summary>
    public UnityEngine.UI.Image m_Img_Icon;
    /// <summary>道具数量</summary>
    public TMPro.TextMeshProUGUI m_Txt_Num;
    /// <summary>开关</summary>
    public UnityEngine.UI.Toggle m_Tog_Select;
    /// <summary>取消</summary>
    public CustomButton m_Btn_Cancel;
    /// <summary>确定</summary>
    public CustomButton m_Btn_Confirm;

    private Action m_ConfirmCallback;
    private int m_Num;
    
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    /// <summary>
    /// The slots are read by fixed position, 0 through 7, in the same order as the fields are
    /// declared; a slot with the wrong type becomes null through the "as" cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;

        this.m_Txt_Title = objs[0] as TMPro.TextMeshProUGUI;
        this.m_Txt_Name = objs[1] as TMPro.TextMeshProUGUI;
        this.m_Btn_Close = objs[2] as CustomButton;
        this.m_Img_Icon = objs[3] as UnityEngine.UI.Image;
        this.m_Txt_Num = objs[4] as TMPro.TextMeshProUGUI;
        this.m_Tog_Select = objs[5] as UnityEngine.UI.Toggle;
        this.m_Btn_Cancel = objs[6] as CustomButton;
        this.m_Btn_Confirm = objs[7] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        this.m_Txt_Title = null;
        this.m_Txt_Name = null;
        this.m_Btn_Close = null;
        this.m_Img_Icon = null;
        this.m_Txt_Num = null;
        this.m_Tog_Select = null;
        this.m_Btn_Cancel = null;
        this.m_Btn_Confirm = null;
    }

    public BlindboxConfirmPanel():base(EUILayer.TIP,EUIRepelType.IgnoreInput,EUIRepelType.DEFAULT)
    { 
    
    }

    /// <summary>
    /// Both values are stored before the parameterless Open call so that they are in place when
    /// OnShow reads m_Num.
    /// </summary>
    public void Open(int num, Action _callback)
    {
        m_ConfirmCallback = _callback;
        m_Num = num;
        Open();
    }
    protected override void OnShow()
    { 
        m_Btn_Confirm.onClick.AddListener(OnSubmit);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);

        m_Txt_Num.text = m_Num.ToString();
    }

    /// <summary>
    /// Drops the callback so the panel no longer holds on to whatever the caller captured.
    /// </summary>
    protected override void OnDestroy()
    {
        m_ConfirmCallback = null;
    }

    /// <summary>
    /// The callback runs first, the flag is set only if the toggle is checked at that moment, and
    /// the panel closes last.
    /// </summary>
    private void OnSubmit()
    {
        m_ConfirmCallback?.Invoke();
        if (m_Tog_Select.isOn)
        {
            PlayerDataHolder.BlindboxTipFlag = true;
        }
        Close();
    }
}
