/*
 * Fills a grid of item cells from either a character's bag or a given list. A pool of Com_Item
 * clones grows as needed, and cells past the shown count are hidden. Each SetData stores the click
 * handlers, then works through each shown position: it takes a reset cell from GetCell, fills it
 * through Show, and wires it with Bind so a click reports a key. The key is a bag index or a list
 * position. Clicks and ClearSelect both walk the same pool, so only the clicked cell keeps its
 * selection mark.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The backpack grid. Given a character it shows its bag slots (index 8 on; slots past itemGridNum locked, items the filter refuses marked unusable) and hands each click the slot's bag index; given a list it shows the list and hands the position in it.
/// </summary>
public class Com_Back : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_back.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Grid;
    public Com_Item m_Com_Item;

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
        m_Obj_Grid = objs[0] as GameObject;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Grid = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
    }

    /// <summary>
    /// Grid position i is always m_Com_Items[i]; cells are reused across SetData calls and never
    /// removed.
    /// </summary>
    public List<Com_Item> m_Com_Items = new List<Com_Item>();
    private Action<int> m_OnClick;
    private Action<int> m_OnDoubleClick;

    private Com_Item GetCell(int i)
    {
        // Loops count up from 0, so a missing cell is only asked for at i equal to the pool size
        // and one clone is enough. The template is hidden first so it stays out of the grid.
        if (i >= m_Com_Items.Count)
        {
            m_Com_Item.collector.gameObject.SetActive(false);
            var com = new Com_Item();
            com.InitGeneralObjects(GameObject.Instantiate(m_Com_Item.collector.gameObject, m_Obj_Grid.transform));
            m_Com_Items.Add(com);
        }
        // Resets the lock, usable and selection state so nothing from an earlier SetData leaks
        // into this one.
        var cell = m_Com_Items[i];
        cell.collector.gameObject.SetActive(true);
        cell.LockFlag = false;
        cell.UseFlag = true;
        cell.m_Obj_Select.SetActive(false);
        return cell;
    }

    private void Bind(Com_Item cell, int key)
    {
        // Reused cells drop their old listeners; otherwise one click would fire every key the cell
        // has had.
        cell.m_Button.onClick.RemoveAllListeners();
        cell.m_Button.onClick.AddListener(() =>
        {
            ClearSelect();
            cell.m_Obj_Select.SetActive(true);
            m_OnClick?.Invoke(key);
        });
        if (cell.Button != null)
        {
            cell.Button.onDoubleClick = go => m_OnDoubleClick?.Invoke(key);
        }
    }

    private void Show(Com_Item cell, Proto_ItemData data)
    {
        if (data != null)
        {
            cell.SetData(data);
        }
        else
        {
            cell.SetEmpty();
        }
    }

    /// <summary>
    /// Hides pooled cells from position count on; a count of 0 hides them all.
    /// </summary>
    private void HideFrom(int count)
    {
        for (int i = count; i < m_Com_Items.Count; i++)
        {
            m_Com_Items[i].collector.gameObject.SetActive(false);
        }
    }

    /// <summary> The character's bag; usable (may be null) marks the items it refuses, select (-1 none) is the bag index shown selected. </summary>
    public void SetData(string uid, Action<int> onClick, Func<int, bool> usable = null, int select = -1, Action<int> onDoubleClick = null)
    {
        m_OnClick = onClick;
        m_OnDoubleClick = onDoubleClick;
        var items = PlayerDataHolder.GetItemDatasFromUid(uid);
        int gridNum = PlayerDataHolder.GetPlayerFromUid(uid).itemGridNum;
        // The first 8 bag entries are skipped. With 30 entries, count is 22 and cell i shows bag
        // index i + 8; a bag of 8 or fewer shows nothing.
        int count = Math.Max(0, items.Count - 8);
        for (int i = 0; i < count; i++)
        {
            int index = i + 8;
            var cell = GetCell(i);
            var item = items[index];
            // Filled only when useFlag is 1, else the cell shows empty. With gridNum 20, indexes
            // 20 and up are locked.
            Show(cell, item != null && item.useFlag == 1 ? item.data : null);
            cell.LockFlag = index >= gridNum;
            // The filter is asked only for filled entries; empty ones keep the usable state
            // GetCell set.
            if (item != null && item.useFlag == 1 && usable != null)
            {
                cell.UseFlag = usable(index);
            }
            cell.m_Obj_Select.SetActive(index == select);
            Bind(cell, index);
        }
        HideFrom(count);
    }

    /// <summary> A sorted part of the character's bag: as many cells as its unlocked slots, filled from the list in order. </summary>
    public void SetData(List<ItemData> list, Action<int> onClick, string uid, Action<int> onDoubleClick = null)
    {
        m_OnClick = onClick;
        m_OnDoubleClick = onDoubleClick;
        // Takes the larger of the list size and gridNum - 8. A list of 3 with gridNum 20 gives 12
        // cells, the last 9 empty; a list of 15 gives 15.
        int count = Math.Max(list.Count, PlayerDataHolder.GetPlayerFromUid(uid).itemGridNum - 8);
        for (int i = 0; i < count; i++)
        {
            var cell = GetCell(i);
            Show(cell, i < list.Count && list[i] != null ? list[i].data : null);
            Bind(cell, i);
        }
        HideFrom(count);
    }

    /// <summary>
    /// One cell per entry, keyed by position, with no double-click; a null entry shows an empty
    /// cell.
    /// </summary>
    public void SetData(List<Proto_ItemData> list, Action<int> onClick)
    {
        m_OnClick = onClick;
        m_OnDoubleClick = null;
        for (int i = 0; i < list.Count; i++)
        {
            var cell = GetCell(i);
            Show(cell, list[i]);
            Bind(cell, i);
        }
        HideFrom(list.Count);
    }

    public void ClearSelect()
    {
        foreach (var cell in m_Com_Items)
        {
            cell.m_Obj_Select.SetActive(false);
        }
    }
}
