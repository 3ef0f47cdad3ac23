/*
 * Server selection screen with up to seven group toggles on the left and up to ten rows on the
 * right, each row covering two servers. OnShow gathers the bound fields into arrays, hides every
 * row, then titles or hides each toggle by the group count in
 * DataCenterHotfix.serverList.ListServer. It turns on the first toggle, whose listener fills the
 * rows for that group. LoginManager events close the panel or move the highlight, whose current
 * object is tracked in m_SelectObj. InitGeneralObjects must run before OnShow, which reads the
 * bound fields.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 登录服务器
/// </summary>
public class SelectServerPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path; ReferenceMap positions 0 to 24 in InitGeneralObjects follow its layout.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/selectserverpanel.prefab";
    #region ExportFields
    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_Background;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_TitleOutLine;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Default;
    public ScrollRect m_URollv_LeftScrollView;
    public CustomToggle m_Tog_Menu1;
    public CustomToggle m_Tog_Menu2;
    public CustomToggle m_Tog_Menu3;
    public CustomToggle m_Tog_Menu4;
    public CustomToggle m_Tog_Menu5;
    public CustomToggle m_Tog_Menu6;
    public CustomToggle m_Tog_Menu7;
    public GameObject m_Obj_Right;
    public ScrollRect m_URollv_Server;
    public Com_ServerRoot m_Com_ServerRoot1;
    public Com_ServerRoot m_Com_ServerRoot2;
    public Com_ServerRoot m_Com_ServerRoot3;
    public Com_ServerRoot m_Com_ServerRoot4;
    public Com_ServerRoot m_Com_ServerRoot5;
    public Com_ServerRoot m_Com_ServerRoot6;
    public Com_ServerRoot m_Com_ServerRoot7;
    public Com_ServerRoot m_Com_ServerRoot8;
    public Com_ServerRoot m_Com_ServerRoot9;
    public Com_ServerRoot m_Com_ServerRoot10;
    #endregion

    /// <summary>
    /// Built in OnShow from the seven toggle fields so a toggle can be reached by group number.
    /// </summary>
    private CustomToggle[] m_Tog_Menus;
    /// <summary>
    /// Ten rows; since the row count is half the server count rounded up, one group shows at most
    /// 20 servers.
    /// </summary>
    private Com_ServerRoot[] m_Com_ServerRoots;
    /// <summary>
    /// Highlight object currently on; SERVER_SELECT turns it off before switching to the new one.
    /// </summary>
    private GameObject m_SelectObj;
    #region Template method
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    /// <summary>
    /// Positions: 0 to 5 background, close, both titles, default object and left scroll; 6 to 12
    /// toggles 1 to 7; 13 and 14 right object and server scroll; 15 to 24 the ten rows, each
    /// created here and bound to its own ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Background = objs[0] as UnityEngine.UI.Button;
        this.m_Btn_Close = objs[1] as CustomButton;
        this.m_Txt_TitleOutLine = objs[2] as TMPro.TextMeshProUGUI;
        this.m_Txt_Title = objs[3] as TMPro.TextMeshProUGUI;
        this.m_Obj_Default = objs[4] as GameObject;
        this.m_URollv_LeftScrollView = objs[5] as ScrollRect;
        this.m_Tog_Menu1 = objs[6] as CustomToggle;
        this.m_Tog_Menu2 = objs[7] as CustomToggle;
        this.m_Tog_Menu3 = objs[8] as CustomToggle;
        this.m_Tog_Menu4 = objs[9] as CustomToggle;
        this.m_Tog_Menu5 = objs[10] as CustomToggle;
        this.m_Tog_Menu6 = objs[11] as CustomToggle;
        this.m_Tog_Menu7 = objs[12] as CustomToggle;
        this.m_Obj_Right = objs[13] as GameObject;
        this.m_URollv_Server = objs[14] as ScrollRect;
        this.m_Com_ServerRoot1 = new Com_ServerRoot();
        this.m_Com_ServerRoot1.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Com_ServerRoot2 = new Com_ServerRoot();
        this.m_Com_ServerRoot2.InitGeneralObjects(objs[16] as ExportUI);
        this.m_Com_ServerRoot3 = new Com_ServerRoot();
        this.m_Com_ServerRoot3.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Com_ServerRoot4 = new Com_ServerRoot();
        this.m_Com_ServerRoot4.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Com_ServerRoot5 = new Com_ServerRoot();
        this.m_Com_ServerRoot5.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_ServerRoot6 = new Com_ServerRoot();
        this.m_Com_ServerRoot6.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Com_ServerRoot7 = new Com_ServerRoot();
        this.m_Com_ServerRoot7.InitGeneralObjects(objs[21] as ExportUI);
        this.m_Com_ServerRoot8 = new Com_ServerRoot();
        this.m_Com_ServerRoot8.InitGeneralObjects(objs[22] as ExportUI);
        this.m_Com_ServerRoot9 = new Com_ServerRoot();
        this.m_Com_ServerRoot9.InitGeneralObjects(objs[23] as ExportUI);
        this.m_Com_ServerRoot10 = new Com_ServerRoot();
        this.m_Com_ServerRoot10.InitGeneralObjects(objs[24] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Background = null;
        this.m_Btn_Close = null;
        this.m_Txt_TitleOutLine = null;
        this.m_Txt_Title = null;
        this.m_Obj_Default = null;
        this.m_URollv_LeftScrollView = null;
        this.m_Tog_Menu1 = null;
        this.m_Tog_Menu2 = null;
        this.m_Tog_Menu3 = null;
        this.m_Tog_Menu4 = null;
        this.m_Tog_Menu5 = null;
        this.m_Tog_Menu6 = null;
        this.m_Tog_Menu7 = null;
        this.m_Obj_Right = null;
        this.m_URollv_Server = null;
        // Each row is cleared before its reference is dropped, so the rows must have been bound
        // first.
        this.m_Com_ServerRoot1.ClearGeneralObjects();
        this.m_Com_ServerRoot1 = null;
        this.m_Com_ServerRoot2.ClearGeneralObjects();
        this.m_Com_ServerRoot2 = null;
        this.m_Com_ServerRoot3.ClearGeneralObjects();
        this.m_Com_ServerRoot3 = null;
        this.m_Com_ServerRoot4.ClearGeneralObjects();
        this.m_Com_ServerRoot4 = null;
        this.m_Com_ServerRoot5.ClearGeneralObjects();
        this.m_Com_ServerRoot5 = null;
        this.m_Com_ServerRoot6.ClearGeneralObjects();
        this.m_Com_ServerRoot6 = null;
        this.m_Com_ServerRoot7.ClearGeneralObjects();
        this.m_Com_ServerRoot7 = null;
        this.m_Com_ServerRoot8.ClearGeneralObjects();
        this.m_Com_ServerRoot8 = null;
        this.m_Com_ServerRoot9.ClearGeneralObjects();
        this.m_Com_ServerRoot9 = null;
        this.m_Com_ServerRoot10.ClearGeneralObjects();
        this.m_Com_ServerRoot10 = null;
    }

    /// <summary>
    /// Bottom layer with combined repel flags in both arguments; the group id is assigned after the
    /// base constructor runs.
    /// </summary>
    public SelectServerPanel() : base(EUILayer.Bot, EUIRepelType.NotHide | EUIRepelType.ClearNotHide, EUIRepelType.NotHide | EUIRepelType.ClearNotHide | EUIRepelType.Hide, 0)
    {
        customRepelGroupId = 511;
    }

    protected override void OnShow()
    {
        // The handle returned by adding the listener is passed to TrustEventHandle.
        TrustEventHandle(Manager<LoginManager>.Instance.OnEvent.Add(OnEvent));
        m_Tog_Menus = new CustomToggle[] { m_Tog_Menu1, m_Tog_Menu2, m_Tog_Menu3, m_Tog_Menu4, m_Tog_Menu5, m_Tog_Menu6, m_Tog_Menu7 };
        m_Com_ServerRoots = new Com_ServerRoot[] { m_Com_ServerRoot1, m_Com_ServerRoot2,
            m_Com_ServerRoot3,m_Com_ServerRoot4,m_Com_ServerRoot5,m_Com_ServerRoot6,m_Com_ServerRoot7,
            m_Com_ServerRoot8,m_Com_ServerRoot9,m_Com_ServerRoot10 };
        // All rows start hidden; OnClickMenus later shows only the ones a group needs.
        foreach (var i in m_Com_ServerRoots)
        {
            i.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_Tog_Menus.Length; i++)
        {
            // Copies the loop counter so each listener captures its own group index; the handler
            // acts only when its toggle turns on.
            var index = i;
            m_Tog_Menus[i].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                    OnClickMenus(index);
            });
            // With 3 groups, toggles 0 to 2 are shown and titled, and toggles 3 to 6 are hidden.
            var isTure = i < DataCenterHotfix.serverList.ListServer.Count;
            m_Tog_Menus[i].gameObject.SetActive(isTure);
            if (isTure)
            {
                m_Tog_Menus[i].SetTitle(DataCenterHotfix.serverList.ListServer[i].GroupName);
            }
        }
        // Switching the first toggle on goes through the listener above, which loads group 0 when
        // the value changes to on.
        m_Tog_Menus[0].IsOn = true;
        m_Btn_Close.onClick.AddListener(Close);
    }

    /// <summary>
    /// Drops the toggle array and the highlight; the row array and bound fields are left as they
    /// are.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Tog_Menus = null;
        m_SelectObj = null;
    }

    /// <summary>
    /// SELECT_SERVER_CLOSE closes the panel, SERVER_SELECT carries the GameObject to highlight, and
    /// other event types are ignored.
    /// </summary>
    private void OnEvent(LOGIN_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case LOGIN_TYPE_EVENT.SELECT_SERVER_CLOSE:
                Close();
                break;
            case LOGIN_TYPE_EVENT.SERVER_SELECT:
                // Only one highlight stays active: the old one is hidden before the new one is
                // stored and shown.
                if (m_SelectObj != null)
                {
                    m_SelectObj.SetActive(false);
                }
                m_SelectObj = _obj as GameObject;
                m_SelectObj.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// index is the group's position in ListServer, the same as its toggle's position.
    /// </summary>
    private void OnClickMenus(int index)
    {
        List<GameServerInfo> custom_serverInfos = DataCenterHotfix.serverList.ListServer[index].Servers;
        // Half the server count rounded up: 5 servers gives 5/2 = 2, plus 1 for the remainder, so
        // 3 rows.
        int ServerCount = custom_serverInfos.Count / 2 + ((custom_serverInfos.Count % 2) == 0 ? 0 : 1);
        for (int i = 0; i < m_Com_ServerRoots.Length; i++)
        {
            // Rows beyond the needed count are hidden, so leftovers from a larger previously shown
            // group disappear.
            m_Com_ServerRoots[i].collector.gameObject.SetActive(i < ServerCount);
            if (i < ServerCount)
            {
                // Row i starts at server i*2, so row 0 covers servers 0 and 1 and row 2 covers 4
                // and 5; the group index is passed along too.
                m_Com_ServerRoots[i].SetData(custom_serverInfos, index, i * 2);
            }
        }
    }


    #endregion

}
