using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opened from an item source (ItemManager.GoToSource, type 18) for the main character, outside battle. No message or table of this version tells more of its content than the character it is for.
/// </summary>
public class FastPunchPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/fastpunchpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Name;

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
        m_Txt_Name = objs[2] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Name = null;
    }

    private string m_Uid;

    public FastPunchPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(string uid)
    {
        m_Uid = uid;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Txt_Name.text = PlayerDataHolder.GetPlayerFromUid(m_Uid).name;
    }

    protected override void OnDestroy()
    {
    }
}
