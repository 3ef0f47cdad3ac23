/*
 * Shows a modal hint in one of two modes, chosen by the type passed to Open. Type 0 is a plain
 * notice, and type 1 is a confirmation that adds a cost display and a cancel button. Open stores
 * its arguments before calling the base Open, so OnShow can build the view from them. Pressing
 * confirm runs the stored callback and then closes; the background, close and cancel buttons only
 * close.
 */
using cfg;
using cfg.Award;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SuppressBossHintPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/boss/suppressboss/suppressbosshintpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Root1;
    public TextMeshProUGUI m_Txt_Desc1;
    public GameObject m_Obj_Root2;
    public TextMeshProUGUI m_Txt_Desc2;
    public TextMeshProUGUI m_Txt_MoneyDesc;
    public Com_ExpendItem m_Com_ExpendItem;
    public CustomButton m_Btn_Close;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;

    /// <summary>
    /// 0 means notice and 1 means confirm. Any other value hides both content roots and the cancel
    /// button.
    /// </summary>
    private int m_Type;
    private string m_Desc;
    private string m_ExpenDesc;
    private Award_s m_Award;
    private System.Action m_ClickCallBack;
    private string m_Title;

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
        var objects = collector.ReferenceMap;
        m_Btn_Bg = objects[0] as Button;
        m_Txt_Title = objects[1] as TextMeshProUGUI;
        m_Obj_Root1 = objects[2] as GameObject;
        m_Txt_Desc1 = objects[3] as TextMeshProUGUI;
        m_Obj_Root2 = objects[4] as GameObject;
        m_Txt_Desc2 = objects[5] as TextMeshProUGUI;
        m_Txt_MoneyDesc = objects[6] as TextMeshProUGUI;
        m_Com_ExpendItem = new Com_ExpendItem();
        m_Com_ExpendItem.InitGeneralObjects(objects[7] as ExportUI);
        m_Btn_Close = objects[8] as CustomButton;
        m_Btn_Cancel = objects[9] as CustomButton;
        m_Btn_Confirm = objects[10] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Title = null;
        m_Obj_Root1 = null;
        m_Txt_Desc1 = null;
        m_Obj_Root2 = null;
        m_Txt_Desc2 = null;
        m_Txt_MoneyDesc = null;
        m_Com_ExpendItem.ClearGeneralObjects();
        m_Com_ExpendItem = null;
        m_Btn_Close = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
    }
    /// <summary>
    /// Sits on layer Lv3 and uses NullRepel for both repel settings.
    /// </summary>
    public SuppressBossHintPanel() : base(EUILayer.Lv3, EUIRepelType.NullRepel, EUIRepelType.NullRepel)
    {
    }

    /// <summary>
    /// Arguments are only stored here and read in OnShow, so every call replaces all six fields,
    /// including resetting omitted ones to their defaults.
    /// </summary>
    public void Open(int type, string desc, System.Action clickCallBack = null, Award_s award = null,string expenDesc="你将花费",string title ="")
    {
        m_Type = type;
        m_Desc = desc;
        m_Award = award;
        m_ExpenDesc = expenDesc;
        m_ClickCallBack = clickCallBack;
        m_Title = title;
        Open();
    }

    protected override void OnShow()
    {
        InitEvent();
        RefreshBasisShow();
    }

    private void InitEvent()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
    }

    private void RefreshBasisShow()
    {
        m_Obj_Root1.SetActive(m_Type == 0);
        m_Obj_Root2.SetActive(m_Type == 1);
        m_Btn_Cancel.gameObject.SetActive(m_Type == 1);
        // A null or empty title falls back to a fixed title chosen by type.
        if (string.IsNullOrEmpty(m_Title))
        {
            m_Txt_Title.text = m_Type == 0 ? "讨伐提示" : "购买时间";
        }
        else
        {
            m_Txt_Title.text = m_Title;
        }

        if (m_Type == 0)
        {
            m_Txt_Desc1.text = m_Desc;
        }
        else if (m_Type == 1)
        {
            m_Txt_Desc2.text = m_Desc;
            // Type 1 needs a non-null award, whose type, id and count feed the cost display.
            m_Com_ExpendItem.SetData(m_Award.Type, m_Award.Id, m_Award.Count, "#5BA028");
        }

        // Written in both modes, although the cost label belongs to the type 1 layout.
        m_Txt_MoneyDesc.text = m_ExpenDesc;
    }

    //点击确定购买
    private void OnClickConfirm()
    {
        // The callback is null for notices opened without one. Close runs either way.
        m_ClickCallBack?.Invoke();
        Close();
    }

    protected override void OnDestroy()
    {
        // Releases the callback reference held since the last Open.
        m_ClickCallBack = null;
    }
}
