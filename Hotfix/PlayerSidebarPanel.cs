/*
 * Drives the main player's sidebar: player and battle-pet HP/MP bars, the two head widgets, a buff
 * icon strip, a card-time countdown, a skin-change button and a red-pack child panel. OnShow
 * subscribes to PlayerDataHolder events and manager event hubs, starts a Timer and a reusable
 * slide tween, and fills everything once; OnDestroy removes the PlayerDataHolder handlers,
 * destroys the timer and tween and releases the buff icons. Buff data flows from RefreshBuff into
 * refreshBuffConnect, which rebuilds the icon pool and records timed buffs; Update counts those
 * down and requests fresh buff data when one expires.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Proto;
using Google.Protobuf.Collections;
using Elravex.Other;
using DG.Tweening;
using TMPro;

public class PlayerSidebarPanel : UIPanel, IUIGeneral
{
     #region 界面组件
    public ReferenceCollector collector;

    public GameObject m_Obj_Main;
    public GameObject m_Obj_PetInfo;

    public Slider m_USld_PetHp;
    public TextMeshProUGUI m_Txt_PetHp;

    public Slider m_USld_PetMp;
    public TextMeshProUGUI m_Txt_PetMp;

    public Com_PetHead m_Com_PetHead;

    public Slider m_USld_Hp;
    public TextMeshProUGUI m_Txt_Hp;

    public Slider m_USld_Mp;
    public TextMeshProUGUI m_Txt_Mp;

    public ScrollRect m_URollv_Buffs;
    public Com_Buff m_Com_Buff;

    public Com_PlayerHead m_Com_PlayerHead;

    public TextMeshProUGUI m_Txt_TableCard;
    public TextMeshProUGUI m_Txt_Card;

    public CustomButton m_Btn_ChangeSkin;

    public DropRedPackChildPanel m_DropRedPackChildPanel;


    public Tween m_ShowPanelTween;
    #endregion
    /// <summary>
    /// Pool of icons cloned from m_Com_Buff; icon i shows m_buffInfo[i], and pooled icons past the
    /// current count stay alive but hidden.
    /// </summary>
    private List<Com_Buff> m_buffIconList;
    /// <summary>
    /// Latest buff list, set by RefreshBuff; refreshBuffConnect and Update both index into it.
    /// </summary>
    private RepeatedField<Proto_BuffInfo> m_buffInfo;
    private Timer m_Time;
    /// <summary>
    /// Timer ticks since the last RefreshBuff; subtracted from cardTime to get the remaining card
    /// time.
    /// </summary>
    private int m_TimeCount;
    /// <summary>
    /// Set when the main player's cardStatus was 1 at the last RefreshBuff; gates the countdown in
    /// OnTimeCall and the visibility of buff id 1.
    /// </summary>
    private bool m_CardFlag;
    /// <summary>
    /// Timed buffs counted down in Update. Each entry holds an index into both m_buffInfo and
    /// m_buffIconList, plus an absolute expiry on the realtimeSinceStartup clock that is set to 0
    /// once it has expired.
    /// </summary>
    private List<BuffManageInfo> m_buffManage = new List<BuffManageInfo>();

    public const string RESPATH = "assets/res/prefabs/ui/panels/playersidebarpanel/playersidebarpanel.prefab";
    public string GetResPath() => RESPATH;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var ab = collectorObj.GetComponent<ReferenceCollector>();
        if (ab is not null) InitGeneralObjects(ab);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        // References are read by position, so this order must match the prefab's collector list.
        m_Obj_Main = data[0] as GameObject;
        m_Obj_PetInfo = data[1] as GameObject;
        m_USld_PetHp = data[2] as Slider;
        m_Txt_PetHp = data[3] as TextMeshProUGUI;
        m_USld_PetMp = data[4] as Slider;
        m_Txt_PetMp = data[5] as TextMeshProUGUI;
        // Sub-components wrap exported child UIs and run their own InitGeneralObjects, so
        // ClearGeneralObjects must clear each of them too.
        m_Com_PetHead = new Com_PetHead();m_Com_PetHead.InitGeneralObjects(data[6] as ExportUI);
        m_USld_Hp = data[7] as Slider;
        m_Txt_Hp = data[8] as TextMeshProUGUI;
        m_USld_Mp = data[9] as Slider;
        m_Txt_Mp = data[10] as TextMeshProUGUI;
        m_URollv_Buffs = data[11] as ScrollRect;
        m_Com_Buff = new Com_Buff();m_Com_Buff.InitGeneralObjects(data[12] as ExportUI);
        m_Com_PlayerHead = new Com_PlayerHead();m_Com_PlayerHead.InitGeneralObjects(data[13] as ExportUI);
        m_Txt_TableCard = data[14] as TextMeshProUGUI;
        m_Txt_Card = data[15] as TextMeshProUGUI;
        m_Btn_ChangeSkin = data[16] as CustomButton;
        m_DropRedPackChildPanel = new DropRedPackChildPanel(); m_DropRedPackChildPanel.InitGeneralObjects(data[17] as ExportUI);

    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Obj_Main = null;
        m_Obj_PetInfo = null;
        m_USld_PetHp = null;
        m_Txt_PetHp = null;
        m_USld_PetMp = null;
        m_Txt_PetMp = null;
        m_Com_PetHead.ClearGeneralObjects();m_Com_PetHead = null;
        m_USld_Hp = null;
        m_Txt_Hp = null;
        m_USld_Mp = null;
        m_Txt_Mp = null;
        m_URollv_Buffs = null;
        m_Com_Buff.ClearGeneralObjects();m_Com_Buff = null;
        m_Com_PlayerHead.ClearGeneralObjects();m_Com_PlayerHead = null;
        m_Txt_TableCard = null;
        m_Txt_Card = null;
        m_Btn_ChangeSkin = null;
        m_DropRedPackChildPanel.ClearGeneralObjects();m_DropRedPackChildPanel = null;
    }

    #region 模板方法

    public PlayerSidebarPanel() : base(EUILayer.Middle, repelType: EUIRepelType.Behind | EUIRepelType.Hide)
    {
        // Custom repel group id read by the UIPanel base.
        customRepelGroupId = 4;
    }

    protected override void OnShow()
    {
        m_Com_PetHead.Button.onClick.AddListener(OnClickPet);
        PlayerDataHolder.OnPetDataChanged += OnPetDataChanged;
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        // Hub subscriptions are handed to TrustEventHandle, while the PlayerDataHolder events are
        // removed by hand in OnDestroy.
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback));
        // OnEvent and OnChangeMainPlayer both listen to RoleManager events; OnChangeMainPlayer
        // reacts only to GAME_ENTER.
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnChangeMainPlayer));
        TrustEventHandle(Manager<BattleManager>.Instance.OnEvent.Add(OnBattleEvent));
        TrustEventHandle(Manager<RedPackManager>.Instance.OnEvent.Add(OnRedPackEvent));

        // The pool is created here, so the buff path in OnEvent depends on OnShow having run
        // first.
        m_buffIconList = new List<Com_Buff>();
        m_Com_PlayerHead.button.onClick.AddListener(this.OnPlayerClick);
        PlayerDataHolder.OnPlayerDataChanged += SetData;

        // A paused tween that is kept alive after completion and moves the main block to x = 800
        // in 0.05 s. PlayBackwards here sets the direction that OnCustomRepel and
        // OnCustomCancelRepel later test through isBackwards.
        m_ShowPanelTween = m_Obj_Main.GetComponent<RectTransform>().DOAnchorPosX(800, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause();
        m_ShowPanelTween.PlayBackwards();
        // OnTimeCall counts every call as one second taken off cardTime.
        m_Time = Timer.Create(OnTimeCall, 1, -1, true, 1);
        m_Time.Start();
        // Initial fill; SetData and OnPetDataChanged both do nothing while in battle.
        SetData(PlayerDataHolder.MainPlayerUid);
        OnPetDataChanged(PlayerDataHolder.MainPlayerUid);
        RefreshPetEquip();
        m_Btn_ChangeSkin.onClick.AddListener(OnClickChangeSkin);
        NeedUpdate = true;
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_Main.transform.localScale = AppManager.ScaleUI;
        }
        RefreshRedPack();
    }

    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChanged;
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        // Reset so that a later OnShow starts the card countdown fresh.
        m_CardFlag = false;
        m_TimeCount = 0;
        m_Time.Destroy();m_Time = null;
        PlayerDataHolder.OnPlayerDataChanged -= SetData;
        // Clears the whole static OnSelectServer delegate, not only a handler from this panel.
        PlayerDataHolder.OnSelectServer = null;
        m_buffManage.Clear();
        if (m_buffIconList is not null)
        {
            foreach (var com in m_buffIconList)
            {
                com.ClearGeneralObjects();
            }

            m_buffIconList.Clear();
            m_buffIconList = null;
        }

        // Kill(false) stops the tween without first jumping it to its end.
        m_ShowPanelTween.Kill(false);
        m_ShowPanelTween = null;
    }
    #endregion


    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case ROLE_TYPE_EVENT.PLAYER_BUFF:
                RefreshBuff();
                break;
            case ROLE_TYPE_EVENT.REFRESHMAINPET:
                {
                    // A payload is a List<int> whose items 1 and 2 are the pet's current HP and
                    // MP; item 0 is not read. Without a payload the whole pet block is rebuilt,
                    // and in that case the battle check in OnPetDataChanged is skipped.
                    if (_obj is not null)
                    {
                        List<int> refreshvalue = _obj as List<int>;
                        var main = PlayerDataHolder.playerData;
                        if (main.battlePetID > -1)
                        {
                            var pet = PlayerDataHolder.petDatas[main.battlePetID];
                            // Pet sliders take raw values because RefreshPetData set their
                            // maxValue to the pet's MaxHp and MaxMp, and the text reuses that
                            // maxValue.
                            m_USld_PetHp.value = refreshvalue[1];
                            m_USld_PetMp.value = refreshvalue[2];

                            m_Txt_PetHp.text = $"{refreshvalue[1]}/{m_USld_PetHp.maxValue}";
                            m_Txt_PetMp.text = $"{refreshvalue[2]}/{m_USld_PetMp.maxValue}";
                        }
                    }
                    else
                    {
                        RefreshPetData(PlayerDataHolder.MainPlayerUid);
                    }
                    break;
                }
            case ROLE_TYPE_EVENT.REFRESHMAINPLAYER:
                {
                    if (_obj is not null)
                    {
                        List<int> refreshvalue = _obj as List<int>;
                        var main = PlayerDataHolder.playerData;
                        // Stops when no main player is loaded or its Uid is empty.
                        if (main is null || (main != null && string.IsNullOrEmpty(main.Uid))) break;
                        // Player sliders take a ratio instead: an HP of 50 with a maxHp of 200
                        // gives 0.25.
                        m_USld_Hp.value = (float)refreshvalue[1] / main.maxHp;
                        m_Txt_Hp.text = $"{refreshvalue[1]}/{main.maxHp}";
                        m_USld_Mp.value = (float)refreshvalue[2] / main.maxMp;
                        m_Txt_Mp.text = $"{refreshvalue[2]}/{main.maxMp}";
                    }
                    else
                    {
                        SetData(PlayerDataHolder.MainPlayerUid);
                    }
                    break;
                }
        }
    }

    private void OnItemDataChanged(string uid)
    {
        // Only the main player's item changes can move the pet equipment red dot.
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            RefreshPetEquip();
        }
    }

    private void OnPetDataChanged(string uid)
    {
        // Pet UI is left untouched while in battle.
        if (uid == PlayerDataHolder.MainPlayerUid && !BattleDataHolder.IsInBattle)
        {
            RefreshPetData(uid);
        }
    }

    /// <summary>
    /// Widens the main block and fills the pet head and bars when the player has a battle pet;
    /// otherwise it narrows the block and blanks the pet head. A battlePetID of -1 or below means
    /// no pet.
    /// </summary>
    private void RefreshPetData(string uid)
    {
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        if (player is null)
        {
            // For an unknown uid the layout is the same as in the no-pet branch below, but the
            // method returns before RefreshPetEquip.
            m_Obj_Main.GetComponent<RectTransform>().sizeDelta = new Vector2(370f, 83.7f);
            m_Com_PetHead.SetEmpty();
            m_Com_PetHead.m_Img_Head.gameObject.SetActive(false);
            m_Obj_PetInfo.SetActive(false);
            m_Com_PetHead.m_Img_Empty.gameObject.SetActive(true);
            return;
        }
        if (player.battlePetID > -1)
        {
            m_Obj_PetInfo.SetActive(true);
            m_Obj_Main.GetComponent<RectTransform>().sizeDelta = new Vector2(493f, 83.7f);
            var petdatas = PlayerDataHolder.GetPetDatasFromUid(uid);
            // battlePetID is used as an index into the player's pet list.
            var refreshData = petdatas[player.battlePetID];
            m_Com_PetHead.SetData(refreshData.data, false);
            m_Com_PetHead.m_Obj_Level.SetActive(true);
            m_Com_PetHead.m_Img_Head.gameObject.SetActive(true);
            m_Com_PetHead.m_Img_Empty.gameObject.SetActive(false);
            // The max is set before the value because the slider clamps the value to its current
            // range; a new HP above an old max would otherwise be cut.
            m_USld_PetHp.minValue = 0;
            m_USld_PetHp.maxValue = refreshData.data.MaxHp;
            m_USld_PetMp.minValue = 0;
            m_USld_PetMp.maxValue = refreshData.data.MaxMp;
            m_USld_PetHp.value = refreshData.data.Hp;
            m_USld_PetMp.value = refreshData.data.Mp;
            m_Txt_PetHp.text = $"{refreshData.data.Hp}/{refreshData.data.MaxHp}";
            m_Txt_PetMp.text = $"{refreshData.data.Mp}/{refreshData.data.MaxMp}";
        }
        else
        {
            m_Obj_Main.GetComponent<RectTransform>().sizeDelta = new Vector2(370f, 83.7f);
            m_Com_PetHead.SetEmpty();
            m_Com_PetHead.m_Img_Head.gameObject.SetActive(false);
            m_Obj_PetInfo.SetActive(false);
            m_Com_PetHead.m_Img_Empty.gameObject.SetActive(true);
        }
        RefreshPetEquip();
    }

    private void OnClickPet()
    {
        Manager<PetManager>.Instance.OpenPetMain("",-1);
    }

    void OnTimeCall()
    {
        // Counts down only while the card flag is set. When it runs out, the flag is cleared and
        // the texts lose their colour tags until the next RefreshBuff.
        if(m_CardFlag)
        {
            // m_TimeCount rises by one each tick and is subtracted, so the remaining time falls by
            // one second per tick; RefreshBuff resets it to 0 from a fresh cardTime.
            m_TimeCount++; int cardtime = PlayerDataHolder.playerData.cardTime - m_TimeCount;
            if (cardtime > 0)
            {
                 // 3725 s is 1 h 2 min 5 s and shows as 01:02. Seconds are dropped and days fold
                 // into hours, so 90000 s shows as 25:00.
                 var timespan = new TimeSpan(0, 0, cardtime);
                m_Txt_Card.text = $"<color=#FF0718>{timespan.Days * 24 + timespan.Hours:D2}:{timespan.Minutes:D2}</color>";
                m_Txt_TableCard.text = $"<color=#FF0718>卡时</color>";
            }
            else
            {
                m_CardFlag = false;
                m_Txt_Card.text = "00:00";
                m_Txt_TableCard.text = $"卡时";
            }

        }
    }

    private void RefreshBuff()
    {
        // Acts only when RoleManager holds a buff message for the main player with this exact type
        // string; otherwise the icons and card texts keep their old state.
        if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(PlayerDataHolder.MainPlayerUid, out Proto_SC_PlayerBuff info) && info.Type == "玩家BUFF数据")
        {
            m_buffInfo = info.Info;
            // A cardStatus of 1 starts the countdown and wraps the card texts in colour tags.
            m_CardFlag=PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid).cardStatus == 1;
            var timespan = new TimeSpan(0, 0, PlayerDataHolder.playerData.cardTime);
            if (!m_CardFlag)
            {
                m_Txt_Card.text = $"{timespan.Days * 24 + timespan.Hours:D2}:{timespan.Minutes:D2}";
                m_Txt_TableCard.text = $"卡时";
            }
            else
            {
                m_Txt_Card.text = $"<color=#FF0718>{timespan.Days * 24 + timespan.Hours:D2}:{timespan.Minutes:D2}</color>";
                m_Txt_TableCard.text = $"<color=#FF0718>卡时</color>";
            }

            // Restarts the countdown from the fresh cardTime.
            m_TimeCount = 0;
            refreshBuffConnect();
        }
    }

    public void ShowBufferWin()
    {
        UIManager.GetUIPanel<PlayerBuffPanel>().Open();
        // Moving to the last sibling draws this panel above its siblings.
        this.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Hides every pooled icon first, so surplus icons stay hidden. It then reuses icons in order
    /// and clones m_Com_Buff's collector under the scroll content only when the list is longer than
    /// the pool.
    /// </summary>
    private void refreshBuffConnect()
    {
        foreach (var com in m_buffIconList)
        {           
           com.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_buffInfo.Count; i++)
        {
            var tmpConnect = m_buffInfo[i];
            Com_Buff tmp;
            if (m_buffIconList.Count > i)
            {
                tmp = m_buffIconList[i];
            }
            else
            {
                tmp = new Com_Buff();
                var panel = GameObject.Instantiate<ReferenceCollector>(m_Com_Buff.collector, m_URollv_Buffs.content);
                tmp.InitGeneralObjects(panel);
                m_buffIconList.Add(tmp);
            }

            // Buff id 1 is shown only while the card flag is set.
            if(m_buffInfo[i].Id==1)
            {
                tmp.collector.gameObject.SetActive(m_CardFlag);
            }
            else
            {
                tmp.collector.gameObject.SetActive(true);
            }

            var iconPath = "assets/res/art/ui/atlastex/CommonIconResource/" + m_buffInfo[i].Icon + ".png";
            tmp.m_Img_Icon.LoadSpriteFromProject(iconPath,null, true,true);

            // A Time of -1 or below means no duration and blanks the text. Otherwise the text is
            // HH:MM with days dropped: 5400 gives 01:30, but 90000 gives 01:00, unlike the card
            // timer.
            if (m_buffInfo[i].Time > -1)
            {
                string time;
                var timespan = new TimeSpan(0, 0, m_buffInfo[i].Time);
                time = string.Format("{0:D2}:{1:D2}", timespan.Hours, timespan.Minutes);
                tmp.m_Txt_Value.text = time;
                // An empty Str2 turns the text red. Otherwise the Color field becomes a rich-text
                // colour tag, or the text is white when Color is empty.
                if (string.IsNullOrEmpty(m_buffInfo[i].Str2))
                {
                    tmp.m_Txt_Value.color = Color.red;
                }
                else if (string.IsNullOrEmpty(m_buffInfo[i].Color))
                {
                    tmp.m_Txt_Value.color = Color.white;
                }
                else
                {
                    tmp.m_Txt_Value.text = "<color=#" + m_buffInfo[i].Color + ">" + time + "</color>";
                }
            }
            else
            {
                tmp.m_Txt_Value.text = "";
            }
        }
        m_URollv_Buffs.GetComponent<CustomButton>().onClick.AddListener(ShowBufferWin);
        // Only buffs with an empty Str2 and a positive Time are counted down; their expiry is Time
        // seconds from now on the realtimeSinceStartup clock.
        m_buffManage.Clear();
        for (var i = 0; i < m_buffInfo.Count; i++)
        {
            if (!string.IsNullOrEmpty(m_buffInfo[i].Str2))
            {
                continue;
            }
            if (m_buffInfo[i].Time > 0)
            {
                BuffManageInfo buffManageInfo = new BuffManageInfo();
                buffManageInfo.index = i;
                // For example, a Time of 120 at realtimeSinceStartup 30.5 stores 150.5.
                buffManageInfo.time = m_buffInfo[i].Time + Time.realtimeSinceStartup;
                m_buffManage.Add(buffManageInfo);
            }
        }
    }

    protected override void OnCustomCancelRepel()
    {
        // Waits three frames, then shows the main block again and slides it back.
        CommonUtils.DelayFrameDoAction(3, () =>
        {
            m_Obj_Main.SetActive(true);
            // Reverses only if the tween last ran forward, so repeated cancels do not restart it.
            if (!m_ShowPanelTween.isBackwards)
            {
                m_ShowPanelTween.PlayBackwards();
            }
        });
    }

    protected override void OnCustomRepel()
    {
        // Plays the slide-out only if the tween last ran backwards, then hides the main block at
        // once without waiting for it.
        if (m_ShowPanelTween.isBackwards)
        {
            m_ShowPanelTween.PlayForward();
        }
        m_Obj_Main.SetActive(false);
    }

    /// <summary>
    /// Time.time of the last countdown pass; Update runs the pass at most once every 0.5 s.
    /// </summary>
    private float lastTime;

    public class BuffManageInfo
    {
        public float time;
        public int index;
    }
    protected override void Update()
    {
        base.Update();
        // The throttle uses scaled Time.time, while the expiry uses unscaled realtimeSinceStartup,
        // so the remaining times follow real seconds.
        if (m_buffManage.Count > 0 && (lastTime + 0.5f) <= Time.time)
        {
            lastTime = Time.time;
            for (int i = 0; i < m_buffManage.Count; i++)
            {
                if (m_buffManage[i].time > 0)
                {
                    // Truncates to whole seconds: 150.5 minus 30.9 gives 119.
                    int time = (int)(m_buffManage[i].time - Time.realtimeSinceStartup);
                    if (time <= 0)
                    {
                        //buff到时间了刷新
                        m_buffManage[i].time = 0;
                        Proto_CS_PlayerBuff message = new Proto_CS_PlayerBuff();
                        message.Type = "玩家BUFF数据";
                        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, message);
                    }
                    else
                    {
                        string _time;
                        var timespan = new TimeSpan(0, 0, time);
                        _time = string.Format("{0:D2}:{1:D2}", timespan.Hours, timespan.Minutes);
                        // The stored index addresses both the icon pool and m_buffInfo, which stay
                        // aligned because refreshBuffConnect builds both from the same list.
                        m_buffIconList[m_buffManage[i].index].m_Txt_Value.text = string.IsNullOrEmpty(m_buffInfo[m_buffManage[i].index].Color) ? $"{_time}" : "<color=#" + m_buffInfo[m_buffManage[i].index].Color + ">" + _time + "</color>";
                    }
                }
            }
        }
    }

    public void SetData(string uid)
    {
        if (uid == PlayerDataHolder.MainPlayerUid && !BattleDataHolder.IsInBattle)
        {
            var main = PlayerDataHolder.playerData;
            if (main is null || (main != null && string.IsNullOrEmpty(main.Uid))) return;
            m_USld_Hp.value = (float)main.hp / main.maxHp;
            m_Txt_Hp.text = $"{main.hp}/{main.maxHp}";
            m_USld_Mp.value = (float)main.mp / main.maxMp;
            m_Txt_Mp.text = $"{main.mp}/{main.maxMp}";
            m_Com_PlayerHead.SetData(main);
            // The skin button shows only while ChangeSkinTime is later than the server time.
            m_Btn_ChangeSkin.gameObject.SetActive(main.ChangeSkinTime>TimeManager.GetServerTime());
        }
    }

    public void OnPlayerClick()
    {
        UIManager.GetUIPanel<RoleInfoPanel>().Open(false);
    }

    private void OnRedPointCallback(string uid, object obj)
    {
        // Red points for other players are ignored. PLAYER toggles the head's child named dot, and
        // PET toggles the pet head's red dot.
        if (PlayerDataHolder.MainPlayerUid != uid) return;

        Proto_SC_RedPoint message = obj as Proto_SC_RedPoint;
        if (message.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PLAYER)
        {
            m_Com_PlayerHead.collector.transform.Find("dot").gameObject.SetActive(message.Status);
        }
        else if (message.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_PET)
        {
            m_Com_PetHead.m_Img_RedDot.gameObject.SetActive(message.Status);
        }
    }

    public void RefreshPetEquip()
    {
        bool useFlag = false;
        // Reads pets of SelectPlayerUid, while OnItemDataChanged and RefreshPetData filter on
        // MainPlayerUid.
        var pets = PlayerDataHolder.GetPetDatasFromUid(PlayerDataHolder.SelectPlayerUid);
        if (pets == null) return;
        foreach (var pet in pets)
        {
            if (pet.PetEquipDic != null && pet.PetEquipDic.Count > 0)
            {
                if (pet.CheckEquipUpgrade())
                {
                    useFlag = true;
                }
            }
        }

        // The dot is on if any pet with equipment reports an upgrade. OnCallback for PET red
        // points writes the same dot, so whichever runs last decides it.
        m_Com_PetHead.m_Img_RedDot.gameObject.SetActive(useFlag);
    }
    private void RefreshRedPack()
    {
        var _list = Manager<RedPackManager>.Instance.GetAllRedPackData();
        // The child panel is visible only when at least one red pack exists.
        m_DropRedPackChildPanel.collector.gameObject.SetActive(_list.Count > 0);
        if (_list.Count > 0)
        {
            m_DropRedPackChildPanel.RefreshRedPack();
        }
    }

    private void OnChangeMainPlayer(ROLE_TYPE_EVENT type, object obj)
    {
        switch (type)
        {
            case ROLE_TYPE_EVENT.GAME_ENTER:
                // Entering the game refreshes the pet block, subject to the in-battle check.
                OnPetDataChanged(PlayerDataHolder.MainPlayerUid);
                break;
        }
    }

    private void OnBattleEvent(BATTLE_TYPE_EVENT type, object obj)
    {
    }

    private void OnRedPackEvent(RED_PACK type, object obj)
    {
        RefreshRedPack();
    }
    private void OnClickChangeSkin()
    {
        UIManager.GetUIPanel<ItemChangeSkinMsgPanel>().Open();
    }
}
