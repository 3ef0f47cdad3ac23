/*
 * Maps a row's two buttons onto consecutive server positions. SetData stores the group and start
 * index, and each click adds its offset of 0 or 1 to find the server. A click first dispatches the
 * server-select event with that button's mark object, then asks LoginManager to select that
 * server.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// One row of SelectServerPanel's list: two servers of a group side by side. A click highlights
/// the server and logs in to it.
/// </summary>
public class Com_ServerRoot : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/com_serverroot.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Server1;
    public TextMeshProUGUI m_Txt_Name1;
    public GameObject m_Obj_Select1;
    public CustomButton m_Btn_Server2;
    public TextMeshProUGUI m_Txt_Name2;
    public GameObject m_Obj_Select2;

    private int m_GroupIndex;
    private int m_StartIndex;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Server1 = objs[0] as CustomButton;
        m_Txt_Name1 = objs[1] as TextMeshProUGUI;
        m_Obj_Select1 = objs[2] as GameObject;
        m_Btn_Server2 = objs[3] as CustomButton;
        m_Txt_Name2 = objs[4] as TextMeshProUGUI;
        m_Obj_Select2 = objs[5] as GameObject;
        // The lambdas read the mark fields when the click happens, so they use whatever objects
        // InitGeneralObjects bound.
        m_Btn_Server1.onClick.AddListener(() => OnClickServer(0, m_Obj_Select1));
        m_Btn_Server2.onClick.AddListener(() => OnClickServer(1, m_Obj_Select2));
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Server1 = null;
        m_Txt_Name1 = null;
        m_Obj_Select1 = null;
        m_Btn_Server2 = null;
        m_Txt_Name2 = null;
        m_Obj_Select2 = null;
    }

    /// <summary>
    /// Shows servers[startIndex] and servers[startIndex + 1] of group groupIndex; the second
    /// half of the row hides when the group has no server for it.
    /// </summary>
    public void SetData(List<GameServerInfo> servers, int groupIndex, int startIndex)
    {
        m_GroupIndex = groupIndex;
        m_StartIndex = startIndex;
        // Both marks are cleared on every SetData, so a reused row drops any earlier highlight.
        m_Obj_Select1.SetActive(false);
        m_Obj_Select2.SetActive(false);
        m_Txt_Name1.text = servers[startIndex].name;
        // servers[startIndex] must exist. With 5 servers and startIndex 4, 4 + 1 < 5 is false, so
        // only the first button shows; with startIndex 2, both buttons show, for servers 2 and 3.
        bool hasSecond = startIndex + 1 < servers.Count;
        m_Btn_Server2.gameObject.SetActive(hasSecond);
        if (hasSecond)
            m_Txt_Name2.text = servers[startIndex + 1].name;
    }

    private void OnClickServer(int offset, GameObject select)
    {
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.SERVER_SELECT, select);
        Manager<LoginManager>.Instance.SelectServer(m_GroupIndex, m_StartIndex + offset);
    }
}
