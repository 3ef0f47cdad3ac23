/*
 * Shows a resource-download dialog that mirrors the hotfix updater's state and, once the download
 * completes, offers a one-time reward to one player uid. InitGeneralObjects binds the widgets by
 * fixed position from the ReferenceCollector. OnShow subscribes to the updater's state event and
 * to player-data changes, fills up to four reward slots from common reward config 1, and then
 * renders the current state once. OnUpdataResource chooses which of the start, pause and greyed
 * buttons is visible. OnClickStartBtn either resumes the download or, after completion, sends the
 * claim request, and OnPlayerDataChange swaps the buttons once the claim shows up in player data.
 */
using Hotfix;
using Hotfix.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DownloadResPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/downloadrespanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_CloseEx;
    public Com_Line1 m_Com_Line1;
    public TMPro.TextMeshProUGUI m_Txt_Describe;
    public TMPro.TextMeshProUGUI m_Txt_Msg;
    public Slider m_Sld_Status;
    public TMPro.TextMeshProUGUI m_Txt_Status;
    public Com_Line2 m_Com_Line2;
    public Com_Item m_Com_Item1;
    public Com_Item m_Com_Item2;
    public Com_Item m_Com_Item3;
    public Com_Item m_Com_Item4;
    public GameObject m_Obj_Btns;
    public CustomButton m_Btn_Start;
    public CustomButton m_Btn_Pause;
    public CustomButton m_Btn_CanNotClick;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Looks up the ReferenceCollector on the given object; when it is absent nothing is bound and
    /// every widget field keeps its previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds by position, so indices 0 to 15 must match the order the prefab's collector stores its
    /// entries; an entry of a different type becomes null through the as cast. Com_Line1, Com_Line2
    /// and the four Com_Item slots are new wrappers bound to their own ExportUI entries.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var ReferenceMap = collector.ReferenceMap;

        m_Btn_Bg = ReferenceMap[0] as Button;
        m_Btn_CloseEx = ReferenceMap[1] as CustomButton;
        m_Com_Line1 = new Com_Line1();
        m_Com_Line1.InitGeneralObjects(ReferenceMap[2] as ExportUI);
        m_Txt_Describe = ReferenceMap[3] as TMPro.TextMeshProUGUI;
        m_Txt_Msg = ReferenceMap[4] as TMPro.TextMeshProUGUI;
        m_Sld_Status = ReferenceMap[5] as Slider;
        m_Txt_Status = ReferenceMap[6] as TMPro.TextMeshProUGUI;
        m_Com_Line2 = new Com_Line2();
        m_Com_Line2.InitGeneralObjects(ReferenceMap[7] as ExportUI);
        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(ReferenceMap[8] as ExportUI);
        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(ReferenceMap[9] as ExportUI);
        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(ReferenceMap[10] as ExportUI);
        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(ReferenceMap[11] as ExportUI);
        m_Obj_Btns = ReferenceMap[12] as GameObject;
        m_Btn_Start = ReferenceMap[13] as CustomButton;
        m_Btn_Pause = ReferenceMap[14] as CustomButton;
        m_Btn_CanNotClick = ReferenceMap[15] as CustomButton;
    }

    /// <summary>
    /// Each nested wrapper is cleared before its field is nulled, so this expects
    /// InitGeneralObjects to have run first; calling it on unbound wrappers would dereference null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_CloseEx = null;
        m_Com_Line1.ClearGeneralObjects();
        m_Com_Line1 = null;
        m_Txt_Describe = null;
        m_Txt_Msg = null;
        m_Sld_Status = null;
        m_Txt_Status = null;
        m_Com_Line2.ClearGeneralObjects();
        m_Com_Line2 = null;
        m_Com_Item1.ClearGeneralObjects();
        m_Com_Item1 = null;
        m_Com_Item2.ClearGeneralObjects();
        m_Com_Item2 = null;
        m_Com_Item3.ClearGeneralObjects();
        m_Com_Item3 = null;
        m_Com_Item4.ClearGeneralObjects();
        m_Com_Item4 = null;
        m_Obj_Btns = null;
        m_Btn_Start = null;
        m_Btn_Pause = null;
        m_Btn_CanNotClick = null;
    }

    public DownloadResPanel() : base(EUILayer.Dialog, EUIRepelType.Normal, EUIRepelType.Normal, 0) { }

    /// <summary>
    /// Player uid whose reward state is read and claimed; Open(string) sets it before the base Open
    /// shows the panel.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Recreated empty on each OnShow; OnDestroy clears any wrappers it holds and then drops it.
    /// </summary>
    private Dictionary<int, Com_Item> rewardBtns;
    private MEventHandle m_UpdataEvent;
    /// <summary>
    /// Set when the updater reports Complete. It switches the start button from resuming the
    /// download to claiming the reward, and it gates OnPlayerDataChange.
    /// </summary>
    private bool updataComplete;
    /// <summary>
    /// The four reward slots in display order; slot i stores i in its button's SignInt so a click
    /// maps back to Award[i].
    /// </summary>
    private Com_Item[] m_Com_Items;

    /// <summary>
    /// Stores the uid before Open so OnShow and the state handler read this player's data.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(Close);
        // The handle is kept so OnDestroy can unsubscribe from updater state changes.
        m_UpdataEvent = Manager<HotfixUpdateManager>.Instance.StateChangeEvent.Add(OnUpdataResource);
        rewardBtns = new Dictionary<int, Com_Item>();
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChange;
        m_Com_Items = new Com_Item[4] { m_Com_Item1, m_Com_Item2, m_Com_Item3, m_Com_Item4 };
        // Hides all four slots first; only slots with a matching award entry are shown again
        // below, so with two awards, slots 3 and 4 stay hidden.
        for (int i = 0; i < m_Com_Items.Length; ++i)
        {
            m_Com_Items[i].collector.gameObject.SetActive(false);
            m_Com_Items[i].m_Button.SignInt = i;
            m_Com_Items[i].m_Button.SetClickListener(OnClickItems);
        }
        // When config 1 is missing, the method returns here and skips the initial state render and
        // the start and pause listeners below.
        var rewardCfg = Manager<cfg.ConfigManager>.Instance.GetTbCommonRewardConfig().GetOrDefault(1);
        if (rewardCfg == null)
            return;
        var rewardLength = rewardCfg.Award.Count;
        // Award i fills slot i, so the loop relies on the config holding at most four awards.
        for (int i = 0; i < rewardLength; ++i)
        {
            var reward = rewardCfg.Award[i];
            var com_item = m_Com_Items[i];
            com_item.collector.gameObject.SetActive(true);
            // Type 1 is an item: the slot is filled by id and count, and its name is taken from
            // the item config when one is found.
            if (reward.Type == 1)
            {
                com_item.SetDataById(reward.Id, reward.Count,true, false, true);
                var itemCfg = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(reward.Id);
                if (itemCfg != null)
                    com_item.m_Txt_Name.text = itemCfg.Secretname;
            }
            else if (reward.Type == 3)
            {
                // Type 3 is a currency: the slot gets the currency image, count and name, or is
                // emptied when no currency config exists. Any other type leaves the slot shown but
                // unfilled.
                var currencyCfg = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault(reward.Id);
                if (currencyCfg != null)
                {
                    com_item.SetCurrenyData(currencyCfg.Image, reward.Count);
                    com_item.m_Txt_Name.text = currencyCfg.Name;
                }
                else
                {
                    com_item.SetEmpty();
                }
            }
        }
        // Renders the updater's current state at once so the panel is correct before any change
        // event arrives.
        OnUpdataResource(Manager<HotfixUpdateManager>.Instance.curState);
        m_Btn_Start.onClick.AddListener(OnClickStartBtn);
        m_Btn_Pause.onClick.AddListener(() => { Manager<HotfixUpdateManager>.Instance.PauseLoad(); });
    }

    /// <summary>
    /// Resets updataComplete so a reopened panel starts in download mode, and unsubscribes from
    /// both the updater event and the player-data event.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach(var item in rewardBtns.Values)
        {
            item.ClearGeneralObjects();
        }
        rewardBtns = null;
        updataComplete = false;
        m_UpdataEvent.Destroy();
        m_UpdataEvent = null;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChange;
    }

    void OnClickItems(CustomButton btn)
    {
        // SignInt holds the slot index assigned in OnShow, used to read the same award again from
        // config 1; only item rewards (type 1) open the item detail view.
        var index = btn.SignInt;
        var reward = Manager<cfg.ConfigManager>.Instance.GetTbCommonRewardConfig().GetOrDefault(1).Award[index];
        if (reward.Type == 1)
            Manager<ItemManager>.Instance.ShowItemTemplate(reward.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Updates the text, progress and button set from updater state. The description reports
    /// TotalWaitUpdateFileSize as MB of data and notes that the download starts on its own over
    /// WIFI. CurProgress is a fraction, so 0.4567 is shown as 45.67%.
    /// </summary>
    void OnUpdataResource(HotfixUpdateState state)
    {
        m_Txt_Msg.text = state.CurMsg;
        m_Txt_Describe.text = $"下载将消耗<color=#F6DC64>{state.TotalWaitUpdateFileSize}MB流量</color>(WIFI下自动启动)";
        // Shows the button row by default; only the final else branch hides it.
        m_Obj_Btns.SetActive(true);
        m_Sld_Status.value = state.CurProgress;
        m_Txt_Status.text = $"{state.CurProgress * 100f:F2}%";
        // None and PauseDownLoading show only the start button, labelled start download, which
        // resumes through OnClickStartBtn.
        if (state.State == EInnerUpdateState.None || state.State == EInnerUpdateState.PauseDownLoading)
        {
            m_Btn_Start.Title.text = "开始下载";
            m_Btn_Start.gameObject.SetActive(true);
            m_Btn_Pause.gameObject.SetActive(false);
            m_Btn_CanNotClick.gameObject.SetActive(false);
        }
        else if (state.State == EInnerUpdateState.DownLoading)
        {
            m_Btn_Start.gameObject.SetActive(false);
            m_Btn_Pause.gameObject.SetActive(true);
            m_Btn_CanNotClick.gameObject.SetActive(false);
        }
        else if (state.State == EInnerUpdateState.Complete)
        {
            // Complete pins the slider at full and checks this player's downloadResAward. A value
            // of 1 means the reward was claimed, so the greyed button shows; otherwise the start
            // button is relabelled to claim reward.
            updataComplete = true;
            var playerdata = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            m_Btn_Pause.gameObject.SetActive(false);
            m_Sld_Status.minValue = 0;
            m_Sld_Status.maxValue = 1;
            m_Sld_Status.value = 1;
            m_Txt_Status.text = "100%";
            if (playerdata.downloadResAward == 1)
            {
                m_Btn_Start.gameObject.SetActive(false);
                m_Btn_CanNotClick.gameObject.SetActive(true);
                return;
            }
            m_Btn_Start.Title.text = "领取奖励";
            m_Btn_Start.gameObject.SetActive(true);
            m_Btn_CanNotClick.gameObject.SetActive(false);
        }
        else
        {
            // Any other updater state hides the whole button row.
            m_Obj_Btns.SetActive(false);
        }
    }
    /// <summary>
    /// Before completion the click resumes the download. After completion it sends the claim
    /// request, tagged with the resource-download source, only while downloadResAward is 0. The
    /// button swap happens in OnPlayerDataChange when this uid's data changes.
    /// </summary>
    void OnClickStartBtn()
    {
        if (updataComplete)
        {
            if (PlayerDataHolder.GetPlayerFromUid(m_Uid).downloadResAward == 0)
            {
                Manager<RoleManager>.Instance.SendResetBp("资源下载", m_Uid);
            }
            return;
        }
        Manager<HotfixUpdateManager>.Instance.ResumeLoad();
    }
    /// <summary>
    /// Ignores other uids and any change before completion; after that it repeats the Complete
    /// branch's button choice, so a recorded claim shows the greyed button.
    /// </summary>
    void OnPlayerDataChange(string uid)
    {
        if (uid != m_Uid)
            return;
        if (updataComplete == false)
            return;
        var playerdata = PlayerDataHolder.GetPlayerFromUid(uid);
        if (playerdata.downloadResAward == 1)
        {
            m_Btn_Start.gameObject.SetActive(false);
            m_Btn_CanNotClick.gameObject.SetActive(true);
            return;
        }
        else
        {
            m_Btn_Start.Title.text = "领取奖励";
            m_Btn_Start.gameObject.SetActive(true);
            m_Btn_CanNotClick.gameObject.SetActive(false);
        }
    }
}
