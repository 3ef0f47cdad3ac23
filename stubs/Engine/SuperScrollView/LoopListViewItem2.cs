// Stand-in for SuperScrollView: the data types of a looping list view (an item, the init
// parameters, the corners of an item).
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
        public int ItemIndex { get; set; } = -1;
        public string ItemPrefabName { get; set; }
        public LoopListView2 ParentListView { get; set; }

        /// <summary>Set by the game the first time it fills a freshly created item.</summary>
        public bool IsInitHandlerCalled { get; set; }
    }
}
