using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cosmetics list of RoleEffectsChildPanel: the frames the character owns (the reply's ids) with the one in use
/// marked; clicking another sends UseRequest with its id.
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
    private Proto_SC_Frame m_Info;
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

    private void RefreshUI()
    {
        m_Txt_Count.text = m_Info.Ids.Count.ToString();
        for (int i = 0; i < m_Info.Ids.Count; i++)
        {
            if (i >= m_Items.Count)
            {
                m_Items.Add(GameObject.Instantiate(m_Btn_Item.gameObject, m_Obj_List.transform).GetComponent<CustomButton>());
            }
            int id = m_Info.Ids[i];
            var btn = m_Items[i];
            btn.gameObject.SetActive(true);
            btn.GetComponentInChildren<TextMeshProUGUI>().text = id == m_Info.UseId ? id + " (使用中)" : id.ToString();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => OnClickItem(id));
        }
        for (int i = m_Info.Ids.Count; i < m_Items.Count; i++)
        {
            m_Items[i].gameObject.SetActive(false);
        }
    }

    private void OnClickItem(int id)
    {
        if (id != m_Info.UseId)
        {
            Manager<SkinManager>.Instance.SendFrame(UseRequest, m_Uid, id);
        }
    }
}
