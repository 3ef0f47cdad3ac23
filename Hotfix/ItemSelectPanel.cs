/*
 * Shows a positioned list of a character's backpack items and reports the one picked. Open stores
 * the uid, text, callbacks, placement, preset choice and flags. OnShow applies them, subscribes to
 * ItemManager so each backpack message refills the list, and calls Refresh. Choose moves the
 * highlight, Submit passes the choice on, and OnDestroy releases the pooled cells and calls the
 * hide callback.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks one item of a character's backpack: only the items the filter accepts (by bag index) are listed; the button (its text given by the caller) hands the chosen bag index to the callback and closes, unless keepOpen. With nothing chosen the button does nothing but tell so.
/// </summary>
public class ItemSelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/itemselectpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public RectTransform m_Rect_Main;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_Grid;
    public Com_Item m_Com_Item;
    public TextMeshProUGUI m_Txt_Empty;
    public CustomButton m_Btn_Submit;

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
        m_Rect_Main = objs[1] as RectTransform;
        m_Btn_Close = objs[2] as CustomButton;
        m_Obj_Grid = objs[3] as GameObject;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[4] as ExportUI);
        m_Txt_Empty = objs[5] as TextMeshProUGUI;
        m_Btn_Submit = objs[6] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Rect_Main = null;
        m_Btn_Close = null;
        m_Obj_Grid = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Empty = null;
        m_Btn_Submit = null;
    }

    private string m_Uid;
    private string m_BtnText;
    private Action<int> m_OnSelect;
    private Func<int, bool> m_Filter;
    private Vector2 m_Pos;
    /// <summary>
    /// Both anchors default to the centre, which the short Open overload also passes.
    /// </summary>
    private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
    private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
    private int m_Select = -1;
    private bool m_KeepOpen;
    private bool m_IsOpenMask;
    private Action m_HideCallback;
    private readonly List<Com_Item> m_Items = new List<Com_Item>();

    public ItemSelectPanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(string uid, string btnText, Action<int> onSelect, Func<int, bool> filter)
    {
        // Defaults are no offset, centred anchors, nothing preselected, no background mask,
        // closing on submit and no hide callback.
        Open(uid, btnText, onSelect, filter, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }

    public void Open(string uid, string btnText, Action<int> onSelect, Func<int, bool> filter, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, int selectIndex = -1, bool isOpenMask = false, bool keepOpen = false, Action hideCallback = null)
    {
        m_Uid = uid;
        m_BtnText = btnText;
        m_OnSelect = onSelect;
        m_Filter = filter;
        m_Pos = anchoredPosition;
        m_AnchorMin = anchorMin;
        m_AnchorMax = anchorMax;
        // A preset index is stored without the filter check that Choose applies.
        m_Select = selectIndex;
        m_KeepOpen = keepOpen;
        m_HideCallback = hideCallback;
        m_IsOpenMask = isOpenMask;
        base.Open();
    }

    protected override void OnShow()
    {
        // The background button, whose click closes the panel, is active only when isOpenMask is
        // set. Without a mask, a click outside does nothing.
        m_Btn_Bg.gameObject.SetActive(m_IsOpenMask);
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Submit.onClick.AddListener(() => Submit());
        m_Btn_Submit.Title.text = m_BtnText;
        m_Rect_Main.anchorMin = m_AnchorMin;
        m_Rect_Main.anchorMax = m_AnchorMax;
        m_Rect_Main.anchoredPosition = m_Pos;
        m_Com_Item.collector.gameObject.SetActive(false);
        TrustEventHandle(ItemManager.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == ITEM_TYPE_EVENT.BACKPACK_MESSAGE) Refresh();
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
        foreach (var com in m_Items) com.ClearGeneralObjects();
        m_Items.Clear();
        // Runs on every close path, including the one Submit takes, so the hide callback fires
        // after the select callback.
        m_HideCallback?.Invoke();
    }

    private void Refresh()
    {
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int count = 0;
        // Scanning starts at bag index 8, so the first eight entries are never listed. The filter
        // receives the bag index, not the item, and must not be null.
        for (int index = 8; index < items.Count; index++)
        {
            var item = items[index];
            if (item == null || item.useFlag != 1 || !m_Filter(index))
            {
                continue;
            }
            // Cells are pooled, and a clone of the hidden template is added only when the matches
            // outnumber the cells made so far.
            if (count >= m_Items.Count)
            {
                var com = new Com_Item();
                com.InitGeneralObjects(GameObject.Instantiate(m_Com_Item.collector.gameObject, m_Obj_Grid.transform));
                m_Items.Add(com);
            }
            var cell = m_Items[count++];
            // The loop index is copied so each click handler keeps its own bag index; otherwise
            // every handler would share the for loop's single variable.
            int bagIndex = index;
            cell.collector.gameObject.SetActive(true);
            cell.SetData(item.data);
            // The highlight follows m_Select, which survives refreshes, so a backpack message
            // keeps the current choice marked.
            cell.m_Obj_Select.SetActive(bagIndex == m_Select);
            // Old handlers of a reused cell are removed so that a click chooses only this index.
            cell.m_Button.onClick.RemoveAllListeners();
            cell.m_Button.onClick.AddListener(() => Choose(bagIndex));
        }
        for (int i = count; i < m_Items.Count; i++) m_Items[i].collector.gameObject.SetActive(false);
        m_Txt_Empty.gameObject.SetActive(count == 0);
    }

    /// <summary> Chooses the item at bag index; an index the filter refuses is ignored. </summary>
    public void Choose(int bagIndex)
    {
        if (!m_Filter(bagIndex))
        {
            return;
        }
        m_Select = bagIndex;
        // A full refresh redraws every cell, which clears the old highlight and sets the new one.
        Refresh();
    }

    /// <summary> Hands the chosen bag index on; false when nothing is chosen. </summary>
    public bool Submit()
    {
        if (m_Select < 0)
        {
            Manager<NotifyManager>.Instance.Tip("请选择道具");
            return false;
        }
        m_OnSelect?.Invoke(m_Select);
        // With keepOpen the panel stays open, so the same choice can be submitted again.
        if (!m_KeepOpen)
        {
            Close();
        }
        return true;
    }
}
