using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A first-level tab of the auto battle navigation tree (a region): its name, the tree index it stands for and its highlight; a click hands the index to the panel.
/// Com_AutoBattleNavPageSecondBtn is the second-level tab on its own view.
/// </summary>
public class Com_AutoBattleNavPageBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/autobattlenavigationpanel/com_autobattlenavpagebtn.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Select;
    public TextMeshProUGUI m_Txt_Name;
    public Image m_Img_Selected;

    public int m_TreeIndex = -1;
    private Action<int> onClick;

    public void SetData(string name, int index, Action<int> onClick)
    {
        m_Txt_Name.text = name;
        m_TreeIndex = index;
        this.onClick = onClick;
    }

    public void SetSelected(bool selected)
    {
        m_Img_Selected.gameObject.SetActive(selected);
    }

    private void onBtnClick()
    {
        onClick?.Invoke(m_TreeIndex);
    }

    public virtual string GetResPath()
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
        var binder = collector.ReferenceMap;
        m_Btn_Select = binder[0] as Button;
        m_Txt_Name = binder[1] as TextMeshProUGUI;
        m_Img_Selected = binder[2] as Image;
        m_Btn_Select.onClick.AddListener(onBtnClick);
    }

    public void ClearGeneralObjects()
    {
        m_Btn_Select?.onClick.RemoveListener(onBtnClick);
        collector = null;
        m_Btn_Select = null;
        m_Txt_Name = null;
        m_Img_Selected = null;
        onClick = null;
    }
}
