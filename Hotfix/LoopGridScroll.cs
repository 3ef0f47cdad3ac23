using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scrolling grid of cells made from a template (the first child of the scroll content, or of
/// this object when there is no ScrollRect). Load sets the cell count; OnCellValid binds cell i's
/// data to its GameObject, on Load and on every Refresh. Cells fill rows as wide as the view,
/// top to bottom (left to right for a horizontal-only scroll).
/// </summary>
public class LoopGridScroll : MonoBehaviour
{
    public Action<int, GameObject> OnCellValid;

    private ScrollRect scrollRect;
    private RectTransform content;
    private GameObject template;
    private readonly List<GameObject> cells = new List<GameObject>();

    public int Count { get; private set; }

    /// <summary>Whether the grid has been loaded once (and so has a scroll position to keep).</summary>
    public bool IsLoad => content != null;

    private void init()
    {
        if (content != null)
        {
            return;
        }
        scrollRect = GetComponent<ScrollRect>();
        content = scrollRect != null && scrollRect.content != null ? scrollRect.content : transform as RectTransform;
        if (content.childCount > 0)
        {
            template = content.GetChild(0).gameObject;
            template.SetActive(false);
        }
    }

    public void Load(int count, int startIndex = 0)
    {
        init();
        Count = Mathf.Max(0, count);
        if (template != null)
        {
            while (cells.Count < Count)
            {
                GameObject cell = Util.Clone(template, content);
                cell.name = template.name + cells.Count;
                cells.Add(cell);
            }
        }
        for (int i = 0; i < cells.Count; i++)
        {
            cells[i].SetActive(i < Count);
        }
        layout();
        Refresh();
        ScrollTo(startIndex);
    }

    /// <summary>
    /// Loads the new count and keeps the scroll where it was.
    /// </summary>
    public void LoadWithKeepScrollValue(int count)
    {
        init();
        Vector2 position = content.anchoredPosition;
        Load(count);
        content.anchoredPosition = position;
    }

    public void Refresh()
    {
        for (int i = 0; i < Count && i < cells.Count; i++)
        {
            OnCellValid?.Invoke(i, cells[i]);
        }
    }

    /// <summary>
    /// Scrolls so that the row (or column) of the cell at index comes first, moved on by offset.
    /// </summary>
    public void ScrollTo(int index, float offset = 0)
    {
        init();
        if (template == null || Count == 0)
        {
            return;
        }
        index = Mathf.Clamp(index, 0, Count - 1);
        Vector2 cellSize = size(template.transform as RectTransform);
        int perLine = cellsPerLine(cellSize);
        float along = (index / perLine) * (isHorizontal ? cellSize.x : cellSize.y) + offset;
        content.anchoredPosition = isHorizontal ? new Vector2(-along, content.anchoredPosition.y) : new Vector2(content.anchoredPosition.x, along);
    }

    private bool isHorizontal => scrollRect != null && scrollRect.horizontal && !scrollRect.vertical;

    private static Vector2 size(RectTransform rect)
    {
        Vector2 s = rect != null ? rect.rect.size : Vector2.zero;
        return new Vector2(Mathf.Max(1, s.x), Mathf.Max(1, s.y));
    }

    private int cellsPerLine(Vector2 cellSize)
    {
        RectTransform view = scrollRect != null && scrollRect.viewport != null ? scrollRect.viewport : transform as RectTransform;
        Vector2 viewSize = view.rect.size;
        float across = isHorizontal ? viewSize.y / cellSize.y : viewSize.x / cellSize.x;
        return Mathf.Max(1, Mathf.FloorToInt(across));
    }

    private void layout()
    {
        if (template == null)
        {
            return;
        }
        Vector2 cellSize = size(template.transform as RectTransform);
        int perLine = cellsPerLine(cellSize);
        for (int i = 0; i < Count; i++)
        {
            RectTransform cell = cells[i].transform as RectTransform;
            int line = i / perLine;
            int place = i % perLine;
            cell.anchorMin = cell.anchorMax = new Vector2(0, 1);
            cell.pivot = new Vector2(0, 1);
            cell.anchoredPosition = isHorizontal
                ? new Vector2(line * cellSize.x, -place * cellSize.y)
                : new Vector2(place * cellSize.x, -line * cellSize.y);
        }
        int lines = (Count + perLine - 1) / perLine;
        if (isHorizontal)
        {
            content.sizeDelta = new Vector2(lines * cellSize.x, content.sizeDelta.y);
        }
        else
        {
            content.sizeDelta = new Vector2(content.sizeDelta.x, lines * cellSize.y);
        }
    }
}
