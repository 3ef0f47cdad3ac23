using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

/// <summary>
/// What ChoseItemPanel and ChoseItemPanel2 open with. A server list (info) keeps listType at -1;
/// a caller's own list (itemListData) names its listType (4 to 7) and gets the pick in action.
/// </summary>
public class ChoseItemPanelData
{
    public Proto_SC_ItemList info;
    public int listType = -1;
    public List<Proto_ItemData> itemListData;
    public Action<Proto_ItemData> action;
    public string title;
    public Vector2 position;
}
