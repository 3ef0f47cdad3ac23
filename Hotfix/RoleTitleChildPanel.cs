/*
 * Lists SkinManager.HaveTitleData as buttons cloned from a hidden template into m_Obj_List. Clones
 * are reused between refreshes, and extra ones are hidden. Every TITLE event from SkinManager
 * redraws the list through RefreshUI. The count text leaves one entry out of the owned total.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The titles the character holds (SkinManager.HaveTitleData: the custom display entry first, then each owned title by name) and how many more it may gain; clicking one sends "使用称号" with its instance id.
/// </summary>
public class RoleTitleChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/roletitlechildpanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Count;
    public GameObject m_Obj_List;
    public CustomButton m_Btn_Item;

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

    /// <summary>
    /// Sent with every "使用称号" request; Open sets it before showing.
    /// </summary>
    private string m_Uid;
    private readonly List<CustomButton> m_Items = new List<CustomButton>();

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_TitleEx info)
    {
        m_Uid = uid;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_Item.gameObject.SetActive(false);
        TrustEventHandle(Manager<SkinManager>.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == SKIN_TYPE_EVENT.TITLE) RefreshUI();
        }));
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Items.Clear();
    }

    private void RefreshUI()
    {
        var skin = Manager<SkinManager>.Instance;
        // The values are copied into a list, so rows follow the dictionary's enumeration order.
        var titles = new List<TitleStructData>(skin.HaveTitleData.Values);
        // For example, 5 owned entries (including the custom one) and 3 unowned titles give "4/7".
        m_Txt_Count.text = string.Format("{0}/{1}", titles.Count - 1, titles.Count - 1 + skin.UnHaveTitleData.Count);
        for (int i = 0; i < titles.Count; i++)
        {
            if (i >= m_Items.Count)
            {
                m_Items.Add(GameObject.Instantiate(m_Btn_Item.gameObject, m_Obj_List.transform).GetComponent<CustomButton>());
            }
            var title = titles[i];
            var btn = m_Items[i];
            btn.gameObject.SetActive(true);
            // Entries without a config show their customName instead of a configured name.
            btn.GetComponentInChildren<TextMeshProUGUI>().text = title.config != null ? title.config.Name : title.customName;
            btn.onClick.RemoveAllListeners();
            // title is a new local on each pass, so each button sends its own ID. The earlier
            // listeners are removed first because clones are reused.
            btn.onClick.AddListener(() => skin.SendTitleEx("使用称号", m_Uid, title.ID));
        }
        // Rows beyond the current count are hidden but kept for later refreshes.
        for (int i = titles.Count; i < m_Items.Count; i++)
        {
            m_Items[i].gameObject.SetActive(false);
        }
    }
}
