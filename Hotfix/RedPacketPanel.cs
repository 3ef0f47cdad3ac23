/*
 * Shows one red packet. Before it is opened, the panel shows a notice built from the sender's name
 * and an open button. After the reply arrives, it shows either the player's crystal share with a
 * recipient list, or a not-received view. Open(info) stores the packet and then opens the panel,
 * and OnShow subscribes to FamilyManager events and wires the buttons. A click on the open button
 * sends a request with the packet id. The answer comes back as a FamilyManager event, which
 * OnEvent matches by id before switching views. Recipient rows are cloned from a template row and
 * kept by index for reuse.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine.EventSystems;

public class RedPacketPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/redpacketpanel/redpacketpanel.prefab";
    public ReferenceCollector collector;
    
    public Button m_Btn_Bg;
    public GameObject m_Obj_NotOpen;
    public TextMeshProUGUI m_Txt_Notice;
    public CustomButton m_Btn_Open;
    public GameObject m_Obj_Open;
    public GameObject m_Obj_Get;
    public Com_Money1 m_Com_Money1;
    public ScrollRect m_URollv_Member;
    public Com_Member m_Com_Member;
    public GameObject m_Obj_NotGet;

    /// <summary>
    /// Maps a recipient's index to its row. Rows are only created in ShowResult and are released in
    /// OnDestroy, so a shorter list hides the extra rows instead of removing them.
    /// </summary>
    Dictionary<int, Com_Member> m_Members;
    MEventHandle m_Event;
    Proto_RedPacket_Info m_RedPacketInfo;
    //点击时间
    float m_ClilckTime;

    public string GetResPath() => RESPATH;



    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Slots 0–9 of ReferenceMap must follow the prefab's order. Slots 6 and 8 become
    /// sub-components that bind themselves through their own InitGeneralObjects.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Obj_NotOpen = objs[1] as GameObject;
        m_Txt_Notice = objs[2] as TextMeshProUGUI;
        m_Btn_Open = objs[3] as CustomButton;
        m_Obj_Open = objs[4] as GameObject;
        m_Obj_Get = objs[5] as GameObject;
        m_Com_Money1 = new Com_Money1();
        m_Com_Money1.InitGeneralObjects(objs[6] as ExportUI);
        m_URollv_Member = objs[7] as ScrollRect;
        m_Com_Member = new Com_Member();
        m_Com_Member.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_NotGet = objs[9] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_NotOpen = null;
        m_Txt_Notice = null;
        m_Btn_Open = null;
        m_Obj_Open = null;
        m_Obj_Get = null;
        m_Com_Money1.ClearGeneralObjects();
        m_Com_Money1 = null;
        m_URollv_Member = null;
        m_Com_Member.ClearGeneralObjects();
        m_Com_Member = null;
        m_Obj_NotGet = null;
    }

    public RedPacketPanel() : base(EUILayer.Middle, EUIRepelType.Standard, EUIRepelType.Blur)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Use this overload rather than bare Open(), because OnShow reads m_RedPacketInfo.Fname and
    /// would throw on a null info.
    /// </summary>
    public void Open(Proto_RedPacket_Info info)
    {
        m_RedPacketInfo = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Members = new Dictionary<int, Com_Member>();

        m_Event = Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent);

        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Open.onClick.AddListener(OnClickOpenBtn);
        m_Txt_Notice.text = m_RedPacketInfo.Fname + "发了手气红包，快来抢啊！";
        m_Obj_NotOpen.SetActive(true);
        m_Obj_Open.SetActive(false);
        // Resetting the timestamp lets the first click through as soon as more than 0.1 s of game
        // time has passed.
        m_ClilckTime = 0;
    }

    protected override void OnDestroy()
    {
        // m_Members is created in OnShow, so this loop relies on OnShow having run.
        foreach(var temp in m_Members.Values)
        {
            temp.ClearGeneralObjects();
        }
        m_Members.Clear();
        m_Members = null;
        Manager<FamilyManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
        m_RedPacketInfo = null;
    }

    void OnClickOpenBtn()
    {
        // Debounce: a click within 0.1 s of the last sent request is dropped. For example, clicks
        // at 5.00 and 5.05 send one request. The timestamp only advances when a request is sent.
        if (Time.time - m_ClilckTime < 0.1f) return;
        Manager<FamilyManager>.Instance.SendRedPacketMsg(m_RedPacketInfo.Id);
        m_ClilckTime = Time.time;
    }

    void OnEvent(FamilyEventType type, object obj)
    {
        if (type == FamilyEventType.RedPacket_Get)
        {
            var data = obj as Proto_RedPacket_Info;
            // Ignores replies for other packets and any reply that arrives after RedPacket_Over
            // has cleared the info. The reply replaces the stored info so ShowResult reads the
            // server's My, Name and Num.
            if (data == null || m_RedPacketInfo == null || data.Id != m_RedPacketInfo.Id) return;
            m_RedPacketInfo = data;
            ShowResult();
            m_Obj_NotOpen.SetActive(false);
            m_Obj_Open.SetActive(true);
            m_Obj_Get.SetActive(true);
            m_Obj_NotGet.SetActive(false);
        }
        else if (type == FamilyEventType.RedPacket_Over)
        {
            // The payload must be a boxed int id; the unboxing cast throws for anything else.
            var id = (int)obj;
            if (m_RedPacketInfo == null || id != m_RedPacketInfo.Id) return;
            // The info is cleared once the packet is over, so later events are ignored by the
            // checks above.
            m_RedPacketInfo = null;
            m_Obj_NotOpen.SetActive(false);
            m_Obj_Open.SetActive(true);
            m_Obj_Get.SetActive(false);
            m_Obj_NotGet.SetActive(true);
        }
    }

    void ShowResult()
    {
        // My is the player's own share; any positive amount shows the crystal display.
        var isGet = m_RedPacketInfo.My > 0;
        m_Obj_Get.SetActive(isGet);
        m_Obj_NotGet.SetActive(!isGet);

        if (isGet)
        {
            m_Com_Money1.SetData(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, m_RedPacketInfo.My);
        }

        // Hides every existing row first so that rows past the new count stay hidden. For example,
        // 5 old rows and 3 names leave rows 3 and 4 hidden.
        foreach (var temp in m_Members.Values)
        {
            temp.collector.gameObject.SetActive(false);
        }
        // Name and Num are read with the same index, so Num needs at least as many entries as
        // Name.
        for(int i = 0; i < m_RedPacketInfo.Name.Count; i++)
        {
            int index = i;
            Com_Member com_Member;
            if (!m_Members.ContainsKey(index))
            {
                com_Member = new Com_Member();
                // A new row is cloned from the template row's object under the scroll view content
                // and then bound through the GameObject overload.
                GameObject gameObject = GameObject.Instantiate(m_Com_Member.collector.gameObject, m_URollv_Member.content);
                com_Member.InitGeneralObjects(gameObject);
                m_Members.Add(index, com_Member);
            }
            else
            {
                com_Member = m_Members[index];
            }
            com_Member.m_Txt_Name.text = m_RedPacketInfo.Name[index];
            com_Member.m_Txt_GetNum.text = $"领取{m_RedPacketInfo.Num[index]}钻石";
            com_Member.collector.gameObject.SetActive(true);
        }
    }
}
