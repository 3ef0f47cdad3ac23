using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cosmetics list of RoleEffectsChildPanel: the frames the character owns (the reply's ids) with the one in use
/// marked; clicking another sends UseRequest with its id. HoleChildPanel lists the halos the same way.
/// </summary>
public abstract class FrameListChildPanel : UIChild, IUIGeneral
{
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Count;
    public GameObject m_Obj_List;
    public CustomButton m_Btn_Item;

    public abstract string GetResPath();

    /// <summary>The request that puts a frame of this list in use.</summary>
    protected abstract string UseRequest { get; }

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
        m_Txt_Count = objs[0] as TextMeshProUGUI;
        m_Obj_List = objs[1] as GameObject;
        m_Btn_Item = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Count = null;
        m_Obj_List = null;
        m_Btn_Item = null;
    }

    private string m_Uid;
    protected Proto_SC_Frame m_Info;
    private readonly List<CustomButton> m_Items = new List<CustomButton>();

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_Item.gameObject.SetActive(false);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Items.Clear();
    }

    public void RefreshUI(string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        RefreshUI();
    }

    /// <summary>The list's rows: each one's text, the value its click sends, and whether it is the one in use.</summary>
    protected virtual List<(string text, int value, bool inUse)> Rows()
    {
        var rows = new List<(string text, int value, bool inUse)>();
        foreach (int id in m_Info.Ids)
        {
            rows.Add((id.ToString(), id, id == m_Info.UseId));
        }
        return rows;
    }

    private void RefreshUI()
    {
        var rows = Rows();
        m_Txt_Count.text = rows.Count.ToString();
        for (int i = 0; i < rows.Count; i++)
        {
            if (i >= m_Items.Count)
            {
                m_Items.Add(GameObject.Instantiate(m_Btn_Item.gameObject, m_Obj_List.transform).GetComponent<CustomButton>());
            }
            var row = rows[i];
            var btn = m_Items[i];
            btn.gameObject.SetActive(true);
            btn.GetComponentInChildren<TextMeshProUGUI>().text = row.inUse ? row.text + " (使用中)" : row.text;
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                if (!row.inUse) Manager<SkinManager>.Instance.SendFrame(UseRequest, m_Uid, row.value);
            });
        }
        for (int i = rows.Count; i < m_Items.Count; i++)
        {
            m_Items[i].gameObject.SetActive(false);
        }
    }
}
