// Stand-in for SuperScrollView: the data types of a looping list view (an item, the init
// parameters, the corners of an item).
using System;
using UnityEngine;

namespace SuperScrollView
{
    public enum ItemCornerEnum
    {
        LeftBottom,
        LeftTop,
        RightTop,
        RightBottom,
    }

    public class LoopListViewInitParam
    {
        /// <summary>Drag speed under which the list starts snapping to the nearest item.</summary>
        public float mSnapVecThreshold = 145f;

        public static LoopListViewInitParam CopyDefaultInitParam() => new LoopListViewInitParam();
    }

    /// <summary>An item of a LoopListView2; it is recycled and handed out again by NewListViewItem.</summary>
    public class LoopListViewItem2 : MonoBehaviour
    {
        [field: NonSerialized] public int ItemIndex { get; set; } = -1;
        [field: NonSerialized] public string ItemPrefabName { get; set; }
        [field: NonSerialized] public LoopListView2 ParentListView { get; set; }

        /// <summary>Set by the game the first time it fills a freshly created item.</summary>
        [field: NonSerialized] public bool IsInitHandlerCalled { get; set; }
    }
}
