/*
 * Shows a pop-up that confirms a pet skill extraction. Open stores the skill data, the uid, the
 * extraction config and the callback before calling base.Open. OnShow then fills the skill item,
 * the cost display and a notice naming the item the skill turns into. On confirm, the cost is
 * checked through Com_Money: if it is not met, a currency tip appears and the panel stays open,
 * and otherwise the callback runs and the panel closes. OnDestroy drops the stored data and the
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PetExtractSkillPanel : UIPanel, IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petextractskillpanel.prefab";

    #region ExportFields
    public ReferenceCollector collector;
    public CustomButton m_Btn_CloseEx; // btnclose
    public Com_PetSkillItem m_Com_PetSkillItem;
    public TMPro.TextMeshProUGUI m_Txt_GetNotice; // txtgetnotice
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Sure; // btnsure
    public CustomButton m_Btn_Cancel; // btncancel
    #endregion

    private Proto_TechData m_TechData;
    private string m_Uid;
    private cfg.Skill.PetSkillExtractionConfig extractConfig;
    private Action m_Callback;
    #region UIBase
    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] tmpObjectArray = collector.ReferenceMap;
        m_Btn_CloseEx = tmpObjectArray[0] as CustomButton;
        m_Com_PetSkillItem = new Com_PetSkillItem();
        m_Com_PetSkillItem.InitGeneralObjects(tmpObjectArray[1] as ExportUI);
        m_Txt_GetNotice = tmpObjectArray[2] as TMPro.TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(tmpObjectArray[3] as ExportUI);
        m_Btn_Sure = tmpObjectArray[4] as CustomButton;
        m_Btn_Cancel = tmpObjectArray[5] as CustomButton;
    }

    public void ClearGeneralObjects() {
        collector = null;
        m_Btn_CloseEx = null;
        m_Com_PetSkillItem.ClearGeneralObjects();
        m_Com_PetSkillItem = null;
        m_Txt_GetNotice = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Sure = null;
        m_Btn_Cancel = null;
    }
    #endregion

    public PetExtractSkillPanel() : base(EUILayer.Pop) { }

    /// <summary>
    /// callback must be non-null, because OnClickConfirm invokes it without a check.
    /// </summary>
    public void Open(Proto_TechData data, string uid, cfg.Skill.PetSkillExtractionConfig config,Action callback) {
        m_TechData = data;
        m_Uid = uid;
        extractConfig = config;
        m_Callback = callback;
        base.Open();
    }

    protected override void OnShow() {
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_CloseEx.onClick.AddListener(Close);
        m_Btn_Sure.onClick.AddListener(OnClickConfirm);

        m_Com_PetSkillItem.SetData(m_TechData);

        // A cost Id of 0 is shown through SetBindCoin. Any other Id is cast to PROTO_CURRENCY and
        // passed to SetData with the count.
        if (extractConfig.Cost.Id == 0) {
            m_Com_Money.SetBindCoin(m_Uid, extractConfig.Cost.Count);
        }
        else {
            m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)extractConfig.Cost.Id, extractConfig.Cost.Count,true);
        }

        var itemConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(extractConfig.ItemId);
        // When the item config is missing, the notice keeps whatever text it already had.
        if (itemConfig != null)
        {
            m_Txt_GetNotice.text = $"转换成一张 <color=#35D5D7>{itemConfig.Secretname}</color> 技能卷";
        }
    }

    protected override void OnDestroy() {
        m_TechData = null;
        extractConfig = null;
        m_Callback = null;
    }

    private void OnClickConfirm() {
        // IsFlag is read from the Com_Money set up in OnShow. The tip uses that component's m_Type
        // and m_Num, so it names the same currency and amount that are shown.
        if (!m_Com_Money.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(m_Com_Money.m_Type,m_Com_Money.m_Num,m_Uid);
            return;
        }
        // The callback runs before Close. The panel itself sends no request and leaves the
        // extraction to the caller.
        m_Callback();
        Close();
    }
}
