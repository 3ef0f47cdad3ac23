// Stand-in for SuperScrollView's LoopListView2, a list that asks the game for an item per index
// and recycles items. The item prefabs are children of the list (found by name, kept inactive);
// items are laid out in a row or column along the ScrollRect's axis. A list with a count shows
// every item; an endless one (count < 0) shows the indices that fit in its viewport. Moves and
// snaps take effect at once. Its runtime state is not copied by Instantiate, as in the engine.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SuperScrollView
{
    public class LoopListView2 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public Action mOnBeginDragAction;
        public Action mOnDragingAction;
        public Action mOnEndDragAction;
        public Action<LoopListView2, LoopListViewItem2> mOnSnapNearestChanged;

        private readonly Dictionary<string, GameObject> m_Prefabs = new Dictionary<string, GameObject>();
        private readonly Dictionary<string, Stack<LoopListViewItem2>> m_Pools = new Dictionary<string, Stack<LoopListViewItem2>>();
        private readonly HashSet<GameObject> m_Created = new HashSet<GameObject>();
        [NonSerialized] private readonly List<LoopListViewItem2> m_Shown = new List<LoopListViewItem2>();
        private Func<LoopListView2, int, LoopListViewItem2> m_OnGetItemByIndex;
        /// <summary>
        /// Stored but never read in this stub, so recycle distances, snap tuning and the default
        /// item size from the init parameters have no effect, unlike SuperScrollView, which uses
        /// them.
        /// </summary>
        private LoopListViewInitParam m_InitParam;
        [NonSerialized] private int m_ItemTotalCount;
        [NonSerialized] private float m_Position;
        [NonSerialized] private float m_ItemSize;

        public ScrollRect ScrollRect => GetComponent<ScrollRect>();

        [field: NonSerialized] public int CurSnapNearestItemIndex { get; private set; } = -1;

        private bool Horizontal
        {
            get
            {
                var scrollRect = ScrollRect;
                return scrollRect != null && scrollRect.horizontal && !scrollRect.vertical;
            }
        }

        /// <summary>
        /// Every item is laid out at one size. That size comes from the first prefab found, or is
        /// 100 if none has been found yet; per-item sizes and padding are ignored, unlike
        /// SuperScrollView, which spaces each item by its own size plus padding.
        /// </summary>
        private float ItemSize => m_ItemSize > 0f ? m_ItemSize : 100f;

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex,
            LoopListViewInitParam initParam = null)
        {
            m_OnGetItemByIndex = onGetItemByIndex;
            m_InitParam = initParam ?? LoopListViewInitParam.CopyDefaultInitParam();
            m_ItemTotalCount = itemTotalCount;
            m_Position = 0f;
            Rebuild();
        }

        /// <summary>A negative count makes the list endless.</summary>
        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            m_ItemTotalCount = itemCount;
            if (resetPos)
            {
                m_Position = 0f;
            }
            m_Position = ClampPosition(m_Position);
            Rebuild();
        }

        public void RefreshAllShownItem() => Rebuild();

        /// <summary>A recycled item made from the named prefab, or a new copy of it.</summary>
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            if (m_Pools.TryGetValue(itemPrefabName, out var pool))
            {
                while (pool.Count > 0)
                {
                    var recycled = pool.Pop();
                    if (recycled != null)
                    {
                        recycled.gameObject.SetActive(true);
                        return recycled;
                    }
                }
            }
            GameObject prefab = FindPrefab(itemPrefabName);
            if (prefab == null)
            {
                Debug.LogError($"LoopListView2 {name}: no item prefab named {itemPrefabName}");
                return null;
            }
            GameObject copy = Instantiate(prefab, prefab.transform.parent);
            copy.name = itemPrefabName;
            m_Created.Add(copy);
            copy.SetActive(true);
            var item = copy.GetComponent<LoopListViewItem2>();
            if (item == null)
            {
                item = copy.AddComponent<LoopListViewItem2>();
            }
            item.ItemPrefabName = itemPrefabName;
            item.ParentListView = this;
            return item;
        }

        public LoopListViewItem2 GetShownItemByItemIndex(int itemIndex) => m_Shown.Find(item => item.ItemIndex == itemIndex);

        /// <summary>Puts the item at the start of the view, `offset` pixels in.</summary>
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
            MoveTo(itemIndex - offset / ItemSize);
        }

        public void MovePanelByOffset(float offset)
        {
            MoveTo(m_Position + offset / ItemSize);
        }

        public void SetSnapTargetItemIndex(int itemIndex)
        {
            MoveTo(itemIndex);
        }

        /// <summary>Snaps here end at once, so there is no pending snap to clear.</summary>
        public void ClearSnapData()
        {
        }

        /// <summary>The corner of a shown item in the viewport's local space.</summary>
        public Vector3 GetItemCornerPosInViewPort(LoopListViewItem2 item, ItemCornerEnum corner = ItemCornerEnum.LeftBottom)
        {
            Rect view = ViewRect().rect;
            var itemRect = item.transform is RectTransform rt ? rt.rect : new Rect(0f, 0f, ItemSize, ItemSize);
            float offset = (item.ItemIndex - m_Position) * ItemSize;
            float left = Horizontal ? view.xMin + offset : view.xMin;
            float top = Horizontal ? view.yMax : view.yMax - offset;
            bool right = corner == ItemCornerEnum.RightTop || corner == ItemCornerEnum.RightBottom;
            bool bottom = corner == ItemCornerEnum.LeftBottom || corner == ItemCornerEnum.RightBottom;
            return new Vector3(right ? left + itemRect.width : left, bottom ? top - itemRect.height : top, 0f);
        }

        public void OnBeginDrag(PointerEventData eventData) => mOnBeginDragAction?.Invoke();

        /// <summary>
        /// The list moves itself by the pointer delta here, and no inertia or elastic bounce
        /// follows after the drag, unlike SuperScrollView, where the ScrollRect moves the content.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            MovePanelByOffset(Horizontal ? -eventData.delta.x : eventData.delta.y);
            mOnDragingAction?.Invoke();
        }

        public void OnEndDrag(PointerEventData eventData) => mOnEndDragAction?.Invoke();

        private void MoveTo(float position)
        {
            int firstBefore = (int)Math.Floor(m_Position);
            m_Position = ClampPosition(position);
            if (m_ItemTotalCount < 0 && (int)Math.Floor(m_Position) != firstBefore)
            {
                Rebuild();
                return;
            }
            foreach (var item in m_Shown)
            {
                Place(item);
            }
            UpdateNearest();
        }

        private float ClampPosition(float position)
        {
            return m_ItemTotalCount < 0 ? position : Math.Clamp(position, 0f, Math.Max(m_ItemTotalCount - 1, 0));
        }

        private void Rebuild()
        {
            foreach (var item in m_Shown)
            {
                if (item == null)
                {
                    continue;
                }
                item.gameObject.SetActive(false);
                if (!m_Pools.TryGetValue(item.ItemPrefabName, out var pool))
                {
                    m_Pools[item.ItemPrefabName] = pool = new Stack<LoopListViewItem2>();
                }
                pool.Push(item);
            }
            m_Shown.Clear();
            if (m_OnGetItemByIndex != null)
            {
                int first = 0, count = m_ItemTotalCount;
                if (m_ItemTotalCount < 0)
                {
                    first = (int)Math.Floor(m_Position);
                    float view = Horizontal ? ViewRect().rect.width : ViewRect().rect.height;
                    count = Math.Max((int)Math.Ceiling(view / ItemSize), 1) + 1;
                }
                for (int i = first; i < first + count; i++)
                {
                    var item = m_OnGetItemByIndex(this, i);
                    if (item == null)
                    {
                        break;
                    }
                    item.ItemIndex = i;
                    item.ParentListView = this;
                    m_Shown.Add(item);
                    Place(item);
                }
            }
            UpdateNearest();
        }

        private void Place(LoopListViewItem2 item)
        {
            if (item.transform is RectTransform rt)
            {
                float offset = (item.ItemIndex - m_Position) * ItemSize;
                var p = rt.anchoredPosition;
                rt.anchoredPosition = Horizontal ? new Vector2(offset, p.y) : new Vector2(p.x, -offset);
            }
        }

        private void UpdateNearest()
        {
            int nearest = (int)Math.Round(m_Position);
            if (m_ItemTotalCount >= 0)
            {
                nearest = m_ItemTotalCount == 0 ? -1 : Math.Clamp(nearest, 0, m_ItemTotalCount - 1);
            }
            if (nearest == CurSnapNearestItemIndex)
            {
                return;
            }
            CurSnapNearestItemIndex = nearest;
            var item = GetShownItemByItemIndex(nearest);
            if (item != null)
            {
                mOnSnapNearestChanged?.Invoke(this, item);
            }
        }

        private RectTransform ViewRect()
        {
            var scrollRect = ScrollRect;
            return scrollRect != null && scrollRect.viewport != null ? scrollRect.viewport : transform as RectTransform;
        }

        private GameObject FindPrefab(string prefabName)
        {
            if (!m_Prefabs.TryGetValue(prefabName, out var prefab) || prefab == null)
            {
                prefab = FindChild(transform, prefabName);
                if (prefab != null)
                {
                    prefab.SetActive(false);
                    m_Prefabs[prefabName] = prefab;
                    if (m_ItemSize <= 0f && prefab.transform is RectTransform rt)
                    {
                        m_ItemSize = Horizontal ? rt.rect.width : rt.rect.height;
                    }
                }
            }
            return prefab;
        }

        private GameObject FindChild(Transform root, string childName)
        {
            for (int i = 0; i < root.childCount; i++)
            {
                Transform child = root.GetChild(i);
                if (m_Created.Contains(child.gameObject))
                {
                    continue;
                }
                if (child.name == childName)
                {
                    return child.gameObject;
                }
                GameObject found = FindChild(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
