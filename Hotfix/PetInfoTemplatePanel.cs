/*
 * Shows one pet template row from an EnemyCommBaseConfig. Open stores the row and a callback, then
 * calls the base Open. OnShow fills the head widget, the name text and the five base stat texts
 * from that row. Widgets are taken from the prefab's ReferenceCollector by fixed index, so the
 * order of references in the prefab must match the indexes used here. On destroy, the close button
 * listeners are removed and the stored callback runs once, after the panel's fields are cleared.
 */
using System;
using TMPro;
using UnityEngine;
using cfg.Pet;

/// <summary>
/// A pet's template as the config table holds it (PetManager.ShowPetTemplate): name, head and base
/// attributes; closing it runs the close callback it was opened with.
/// </summary>
public class PetInfoTemplatePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petinfopanel/petinfotemplatepanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Vital;
    public TextMeshProUGUI m_Txt_Str;
    public TextMeshProUGUI m_Txt_Tgh;
    public TextMeshProUGUI m_Txt_Quick;
    public TextMeshProUGUI m_Txt_Magic;

    /// <summary>
    /// The row OnShow reads without a null check, so Open(config, closeCallback) has to set it
    /// before the base Open shows the panel.
    /// </summary>
    EnemyCommBaseConfig m_Config;
    Action m_CloseCallback;

    public PetInfoTemplatePanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public string GetResPath() => RESPATH;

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
        var data = collector.ReferenceMap;
        m_Btn_Close = data[0] as CustomButton;
        // The head is an exported widget with its own collector. It is built here and later
        // cleared through its own ClearGeneralObjects before the reference is dropped.
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(data[1] as ExportUI);
        m_Txt_Name = data[2] as TextMeshProUGUI;
        m_Txt_Vital = data[3] as TextMeshProUGUI;
        m_Txt_Str = data[4] as TextMeshProUGUI;
        m_Txt_Tgh = data[5] as TextMeshProUGUI;
        m_Txt_Quick = data[6] as TextMeshProUGUI;
        m_Txt_Magic = data[7] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Txt_Vital = null;
        m_Txt_Str = null;
        m_Txt_Tgh = null;
        m_Txt_Quick = null;
        m_Txt_Magic = null;
    }

    public void Open(EnemyCommBaseConfig config, Action closeCallback)
    {
        m_Config = config;
        m_CloseCallback = closeCallback;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Com_PetHead.SetData(m_Config);
        m_Txt_Name.text = m_Config.ETNAME;
        m_Txt_Vital.text = m_Config.ETBASEVITAL.ToString();
        m_Txt_Str.text = m_Config.ETBASESTR.ToString();
        m_Txt_Tgh.text = m_Config.ETBASETGH.ToString();
        m_Txt_Quick.text = m_Config.ETBASEQUICK.ToString();
        m_Txt_Magic.text = m_Config.ETBASEMAGIC.ToString();
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
        // The callback is copied to a local and the field is nulled before the call. If the
        // callback reopens this panel with a new callback, this teardown neither clears that new
        // callback nor runs it.
        var callback = m_CloseCallback;
        m_CloseCallback = null;
        m_Config = null;
        callback?.Invoke();
    }
}
