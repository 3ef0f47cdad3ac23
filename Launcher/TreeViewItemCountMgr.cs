using System.Collections.Generic;

/// <summary>
/// One node of a two-level tree list: its own row, then (while expanded) mChildCount child rows.
/// </summary>
public class TreeViewItemCountData<T>
{
    public int mTreeItemIndex;
    public int mChildCount;
    public bool mIsExpand;
    /// <summary>The node's own row among all shown rows.</summary>
    public int mBeginIndex;
    public T mData;
    public List<T> childDataList = new List<T>();

    /// <summary>Rows this node takes: its own, plus its children while expanded.</summary>
    public int Count => 1 + (mIsExpand ? mChildCount : 0);

    public void AddChildData(T data)
    {
        childDataList.Add(data);
    }

    public bool IsChild(int totalIndex)
    {
        return totalIndex != mBeginIndex;
    }

    /// <summary>The child's place under this node for a row index, -1 for the node's own row.</summary>
    public int GetChildIndex(int totalIndex)
    {
        return IsChild(totalIndex) ? totalIndex - mBeginIndex - 1 : -1;
    }

    public T GetChildData(int childIndex)
    {
        return childIndex >= 0 && childIndex < childDataList.Count ? childDataList[childIndex] : default;
    }

    public T GetChildDataByIndex(int totalIndex)
    {
        return GetChildData(GetChildIndex(totalIndex));
    }
}

/// <summary>
/// The rows of a tree list whose nodes expand and collapse: maps a row index of the list view to
/// its node and child.
/// </summary>
public class TreeViewItemCountMgr<T>
{
    private readonly List<TreeViewItemCountData<T>> items = new List<TreeViewItemCountData<T>>();

    public int TreeViewItemCount => items.Count;

    public TreeViewItemCountData<T> AddTreeItem(int childCount, bool isExpand, T data)
    {
        TreeViewItemCountData<T> item = new TreeViewItemCountData<T>
        {
            mTreeItemIndex = items.Count,
            mChildCount = childCount,
            mIsExpand = isExpand,
            mData = data,
        };
        items.Add(item);
        return item;
    }

    public void Clear()
    {
        items.Clear();
    }

    public TreeViewItemCountData<T> GetTreeItem(int treeIndex)
    {
        return treeIndex >= 0 && treeIndex < items.Count ? items[treeIndex] : null;
    }

    public void SetItemChildCount(int treeIndex, int childCount)
    {
        TreeViewItemCountData<T> item = GetTreeItem(treeIndex);
        if (item != null)
        {
            item.mChildCount = childCount;
        }
    }

    public void SetItemExpand(int treeIndex, bool expand)
    {
        TreeViewItemCountData<T> item = GetTreeItem(treeIndex);
        if (item != null)
        {
            item.mIsExpand = expand;
        }
    }

    public void ToggleItemExpand(int treeIndex)
    {
        TreeViewItemCountData<T> item = GetTreeItem(treeIndex);
        if (item != null)
        {
            item.mIsExpand = !item.mIsExpand;
        }
    }

    /// <summary>Expands the given node and collapses every other one.</summary>
    public void SetOtherUnExpand(int treeIndex)
    {
        foreach (TreeViewItemCountData<T> item in items)
        {
            item.mIsExpand = item.mTreeItemIndex == treeIndex;
        }
    }

    public bool IsTreeItemExpand(int treeIndex)
    {
        TreeViewItemCountData<T> item = GetTreeItem(treeIndex);
        return item != null && item.mIsExpand;
    }

    /// <summary>All rows shown: every node and the children of the expanded ones.</summary>
    public int GetTotalItemAndChildCount()
    {
        int total = 0;
        foreach (TreeViewItemCountData<T> item in items)
        {
            item.mBeginIndex = total;
            total += item.Count;
        }
        return total;
    }

    /// <summary>The node whose rows hold the given row index, or null past the end.</summary>
    public TreeViewItemCountData<T> QueryTreeItemByTotalIndex(int totalIndex)
    {
        if (totalIndex < 0)
        {
            return null;
        }
        int total = 0;
        foreach (TreeViewItemCountData<T> item in items)
        {
            item.mBeginIndex = total;
            total += item.Count;
            if (totalIndex < total)
            {
                return item;
            }
        }
        return null;
    }
}
