/*
 * Shows a titled list of attribute rows, one row per dictionary entry, under m_Tran_AttrRoot.
 * InitGeneralObjects binds the title, the root and a template Com_attrs row, then creates an empty
 * row pool. SetData hides every pooled row, reuses rows by position and clones the template for
 * entries beyond the pool size. ClearGeneralObjects releases the pooled rows first, then the
 * template and the references.
 */
using System.Collections.Generic;
using cfg;
using cfg.Item;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_EquipSuitTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/com_equipsuittemplate.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public RectTransform m_Tran_AttrRoot;
    public Com_attrs m_Com_attrs;

    /// <summary>
    /// Pool of cloned rows, reused across SetData calls; it is created in OnInit and set to null in
    /// OnClear.
    /// </summary>
    private List<Com_attrs> m_attrList;

    #region 虚函数

    void OnInit()
    {
        m_attrList = new List<Com_attrs>();

    }

    void OnClear()
    {
        foreach (var com_attr in m_attrList)
        {
            com_attr.ClearGeneralObjects();
        }
        m_attrList.Clear();
        m_attrList = null;
    }

    #endregion

    #region 接口

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject _collectorObj)
    {
        ReferenceCollector _collector = _collectorObj.GetComponent<ReferenceCollector>();

        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector _collector)
    {
        collector = _collector;

        var _RefObjs = _collector.ReferenceMap;

        m_Txt_Title = _RefObjs[0] as TextMeshProUGUI;
        m_Tran_AttrRoot = _RefObjs[1] as RectTransform;
        // Template row, used only as the source object that extra rows are cloned from.
        m_Com_attrs = new Com_attrs();
        m_Com_attrs.InitGeneralObjects(_RefObjs[2] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Must run before the fields are nulled, because it walks m_attrList.
        OnClear();
        collector = null;

        m_Txt_Title = null;
        m_Tran_AttrRoot = null;
        m_Com_attrs.ClearGeneralObjects();
        m_Com_attrs = null;
    }

    #endregion

    /// <summary>
    /// Example: with 2 pooled rows and 3 entries, rows 0 and 1 are reused and a third row is cloned
    /// and pooled; with 1 entry afterwards, rows 1 and 2 stay hidden.
    /// </summary>
    public void SetData(string title,Dictionary<string,double> dic)
    {
        m_Txt_Title.text = title;
        int index = 0;
        foreach (var item in m_attrList)
        {
            item.collector.gameObject.SetActive(false);
        }
        foreach (var item in dic)
        {
            Com_attrs com_attrs;
            if(m_attrList.Count > index)
            {
                com_attrs = m_attrList[index];
            }
            else
            {
                com_attrs = new Com_attrs();
                // The clone is parented under m_Tran_AttrRoot and bound through the GameObject
                // overload, which looks up its own ReferenceCollector.
                var attrGo = UnityEngine.Object.Instantiate(m_Com_attrs.collector.gameObject, m_Tran_AttrRoot);
                com_attrs.InitGeneralObjects(attrGo);
                m_attrList.Add(com_attrs);
            }
            com_attrs.collector.gameObject.SetActive(true);
            bool isPercent;
            string nameStr = Manager<PlayerManager>.Instance.GetAttrName(item.Key, out isPercent);
            // The value is truncated to int (12.7 shows as 12); the percent flag from GetAttrName
            // decides how the row formats it.
            com_attrs.SetCustomData(nameStr, (int)item.Value,isPercent);
            index++;
        }
    }
}
