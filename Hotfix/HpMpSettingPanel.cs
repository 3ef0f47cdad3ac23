/*
 * Shows and edits HP/MP pool settings for one uid. Open(info) stores the server state that OnShow
 * draws. The four pool toggles each send an on/off request at once and flip the local state. The
 * two threshold sliders only mark needSendData; their values are sent when the uid changes or the
 * panel is destroyed. RoleManager HPFP events for the current uid redraw the state, and the
 * Com_Mulit switch asks for another uid's pool.
 */
using Hotfix;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class HpMpSettingPanel : UIPanel, IUIGeneral
{
    #region UI相关
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/hpmpsettingpanel.prefab";

    //ReferenceCollector脚本界面
    public ReferenceCollector collector;

    //闭面板
    public CustomButton m_Btn_Bg;
    //关闭
    public CustomButton m_Btn_Close;
    //回复百分比
    public Slider m_USld_HpPersent;
    public TextMeshProUGUI m_Txt_HpPersent;
    public Slider m_USld_MpPersent;
    public TextMeshProUGUI m_Txt_MpPersent;

    //预置设置
    public Toggle m_UTog_PlayerHp;
    public CustomButton m_Btn_PlayerHp;
    public Toggle m_UTog_PetHp;
    public CustomButton m_Btn_PetHp;
    public Toggle m_UTog_PlayerMp;
    public CustomButton m_Btn_PlayerMp;
    public Toggle m_UTog_PetMp;
    public CustomButton m_Btn_PetMp;

    //回复情况
    public Slider m_USld_HpBar;
    public TextMeshProUGUI m_Txt_HpBarValue;
    public Slider m_USld_MpBar;
    public TextMeshProUGUI m_Txt_MpBarValue;

    //添加按钮
    public CustomButton m_Btn_Add;
    public Com_TipBtn m_Com_TipBtn;
    //多宠
    public Com_Mulit m_Com_Mulit;

    /// <summary>
    /// If the object has no ReferenceCollector, nothing is bound.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slots are read by fixed position and must match the prefab's reference order. Slots 19
        // and 20 are ExportUI sub-components with their own wrappers.
        Object[] objArr = collector.ReferenceMap;
        m_Btn_Bg = objArr[0] as CustomButton;
        m_Btn_Close = objArr[1] as CustomButton;
        m_USld_HpPersent = objArr[2] as Slider;
        m_Txt_HpPersent = objArr[3] as TextMeshProUGUI;
        m_USld_MpPersent = objArr[4] as Slider;
        m_Txt_MpPersent = objArr[5] as TextMeshProUGUI;
        m_UTog_PlayerHp = objArr[6] as Toggle;
        m_Btn_PlayerHp = objArr[7] as CustomButton;
        m_UTog_PetHp = objArr[8] as Toggle;
        m_Btn_PetHp = objArr[9] as CustomButton;
        m_UTog_PlayerMp = objArr[10] as Toggle;
        m_Btn_PlayerMp = objArr[11] as CustomButton;
        m_UTog_PetMp = objArr[12] as Toggle;
        m_Btn_PetMp = objArr[13] as CustomButton;
        m_USld_HpBar = objArr[14] as Slider;
        m_Txt_HpBarValue = objArr[15] as TextMeshProUGUI;
        m_USld_MpBar = objArr[16] as Slider;
        m_Txt_MpBarValue = objArr[17] as TextMeshProUGUI;
        m_Btn_Add = objArr[18] as CustomButton;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objArr[19] as ExportUI);
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objArr[20] as ExportUI);
    }
    /// <summary>
    /// Sub-component wrappers are cleared first. Calling this before InitGeneralObjects throws,
    /// because they are still null then.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_USld_HpPersent = null;
        m_Txt_HpPersent = null;
        m_USld_MpPersent = null;
        m_Txt_MpPersent = null;
        m_UTog_PlayerHp = null;
        m_Btn_PlayerHp = null;
        m_UTog_PetHp = null;
        m_Btn_PetHp = null;
        m_UTog_PlayerMp = null;
        m_Btn_PlayerMp = null;
        m_UTog_PetMp = null;
        m_Btn_PetMp = null;
        m_USld_HpBar = null;
        m_Txt_HpBarValue = null;
        m_USld_MpBar = null;
        m_Txt_MpBarValue = null;
        m_Btn_Add = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
    }
    #endregion

    public string GetResPath()
    {
        return RESPATH;
    }
    public HpMpSettingPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.BgClickRepel
        | EUIRepelType.OtherTouchRepel | EUIRepelType.StackRepel | EUIRepelType.DownToUpRepel | EUIRepelType.BackClickRepel, 0)
    {

    }

    MEventHandle m_EventHandle;
    private Proto_SC_HpFp m_Info;
    private string m_Uid;
    /// <summary>
    /// True from Open(info) until the end of OnShow, so OnChangeUid ignores any callback raised
    /// while m_Com_Mulit.Init runs.
    /// </summary>
    private bool isOpen = false;
    /// <summary>
    /// Set by slider edits; SendHpMpSetting sends nothing while this is false.
    /// </summary>
    private bool needSendData = false;

    /// <summary>
    /// Use this overload to open the panel, because OnShow and RefreshState read m_Info without a
    /// null check.
    /// </summary>
    public void Open(Proto_SC_HpFp info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        isOpen = true;
        Open();
    }

    protected override void OnShow()
    {
        m_EventHandle = Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
        m_Btn_Bg.onClick.AddListener(this.Close);
        m_Btn_Close.onClick.AddListener(this.Close);
        // RefreshState runs before the slider listeners are added, so setting the first values
        // does not mark needSendData.
        RefreshState();
        m_Btn_PlayerHp.onClick.AddListener(OnClickPlayerHp);
        m_Btn_PlayerMp.onClick.AddListener(OnClickPlayerMp);
        m_Btn_PetHp.onClick.AddListener(OnClickPetHp);
        m_Btn_PetMp.onClick.AddListener(OnClickPetMp);
        m_USld_HpPersent.onValueChanged.AddListener((value) =>
        {
            OnHpMpSetChange(value, true);
        });
        m_USld_MpPersent.onValueChanged.AddListener((value) =>
        {
            OnHpMpSetChange(value, false);
        });
        m_Btn_Add.onClick.AddListener(OnClickAdd);

        PlayerData player = PlayerDataHolder.playerData;
        // Both bars are measured against m_Info.Max. For hpPond 300 and Max 1000 the text is
        // "300/1000" and the bar is 0.3; the float cast keeps the division from truncating to 0.
        m_Txt_HpBarValue.text = string.Format("{0}/{1}", player.hpPond, m_Info.Max);
        m_USld_HpBar.value = (float)player.hpPond / m_Info.Max;
        m_Txt_MpBarValue.text = string.Format("{0}/{1}", player.mpPond, m_Info.Max);
        m_USld_MpBar.value = (float)player.mpPond / m_Info.Max;
        m_Com_Mulit.Init(OnChangeUid);
        isOpen = false;
    }
    /// <summary>
    /// Pending threshold changes are sent before the event subscription is removed.
    /// </summary>
    protected override void OnDestroy()
    {
        SendHpMpSetting();
        needSendData = false;
        Manager<RoleManager>.Instance.OnEvent.Remove(m_EventHandle);
    }

    /// <summary>
    /// Flushes pending thresholds for the old uid before switching, then requests the new uid's
    /// pool; its data comes back through OnEvent.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        if (!isOpen)
        {
            SendHpMpSetting();
            m_Uid = uid;
            Manager<RoleManager>.Instance.OpenHpMpPool(m_Uid);
        }
    }
    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.HPFP)
        {
            Proto_SC_HpFp data = _obj as Proto_SC_HpFp;
            // Only data for the uid being shown replaces m_Info.
            if (data.KUid == m_Uid && m_Info.Type == "血魔池状态")
            {
                this.m_Info = data;
                RefreshState();
            }
        }
    }
    private void RefreshState()
    {
        m_UTog_PlayerHp.isOn = m_Info.PlayerOpenHp;
        m_UTog_PlayerMp.isOn = m_Info.PlayerOpenFp;
        m_UTog_PetHp.isOn = m_Info.PetOpenHp;
        m_UTog_PetMp.isOn = m_Info.PetOpenFp;
        m_USld_HpPersent.value = m_Info.LowRateHp;
        m_Txt_HpPersent.text = string.Format("{0}%", m_Info.LowRateHp);
        m_USld_MpPersent.value = m_Info.LowRateFp;
        m_Txt_MpPersent.text = string.Format("{0}%", m_Info.LowRateFp);
    }
    /// <summary>
    /// The current toggle state picks close or open. After sending, the toggle and m_Info are
    /// flipped locally without waiting for a reply.
    /// </summary>
    private void OnClickPlayerHp()
    {
        bool isOn = m_UTog_PlayerHp.isOn;
        string type = isOn ? "人物血池关闭" : "人物血池开启";
        Manager<RoleManager>.Instance.SendHpFp(type, m_Uid);
        m_UTog_PlayerHp.isOn = !isOn;
        m_Info.PlayerOpenHp = !isOn;
    }
    private void OnClickPlayerMp()
    {
        bool isOn = m_UTog_PlayerMp.isOn;
        string type = isOn ? "人物魔池关闭" : "人物魔池开启";
        Manager<RoleManager>.Instance.SendHpFp(type, m_Uid);
        m_UTog_PlayerMp.isOn = !isOn;
        m_Info.PlayerOpenFp = !isOn;
    }
    private void OnClickPetHp()
    {
        bool isOn = m_UTog_PetHp.isOn;
        string type = isOn ? "宠物血池关闭" : "宠物血池开启";
        Manager<RoleManager>.Instance.SendHpFp(type, m_Uid);
        m_UTog_PetHp.isOn = !isOn;
        m_Info.PetOpenHp = !isOn;
    }
    private void OnClickPetMp()
    {
        bool isOn = m_UTog_PetMp.isOn;
        string type = isOn ? "宠物魔池关闭" : "宠物魔池开启";
        Manager<RoleManager>.Instance.SendHpFp(type, m_Uid);
        m_UTog_PetMp.isOn = !isOn;
        m_Info.PetOpenFp = !isOn;
    }
    /// <summary>
    /// Only the label changes here; the value itself is sent later by SendHpMpSetting.
    /// </summary>
    private void OnHpMpSetChange(float value, bool isHp)
    {
        if (isHp)
        {
            m_Txt_HpPersent.text = string.Format("{0}%", value);
        }
        else
        {
            m_Txt_MpPersent.text = string.Format("{0}%", value);
        }
        needSendData = true;
    }
    /// <summary>
    /// A threshold is sent only if a slider was moved and its value differs from m_Info. The cast
    /// truncates, so a slider at 35.7 sends 35.
    /// </summary>
    private void SendHpMpSetting()
    {
        if (m_Info != null && needSendData)
        {
            int hppercent = (int)m_USld_HpPersent.value;
            int fppercent = (int)m_USld_MpPersent.value;
            if (hppercent != m_Info.LowRateHp)
            {
                Manager<RoleManager>.Instance.SendHpFp("血池阈值", m_Uid, hppercent);
            }
            if (fppercent != m_Info.LowRateFp)
            {
                Manager<RoleManager>.Instance.SendHpFp("魔池阈值", m_Uid, fppercent);
            }
        }
    }
    /// <summary>
    /// Asks for the pool item for the current uid, then closes the panel.
    /// </summary>
    private void OnClickAdd()
    {
        Manager<RoleManager>.Instance.SendHpFp("获取血池道具", m_Uid);
        Close();
    }

}
