/*
 * A battle-screen widget for auto fight: it binds prefab references, draws the two auto-skill
 * slots, the countdown and the auto toggle, and follows BattleManager events. The host calls
 * InitGeneralObjects, which fills the fields and then runs OnInit to subscribe to events and
 * buttons; ClearGeneralObjects undoes this in the reverse order. RefreshSkill and the pick
 * callbacks resolve the acting uid through GetUid and read that player's auto config. A picked
 * skill is written into the config, sent, and the slot is redrawn. Card skills arrive by event and
 * are cached per uid in vipSkillRecord, so later refreshes can show them in place of the
 * configured skills.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Hotfix.Core;
using TMPro;
using Proto;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using Moli;

/// <summary>
/// 战斗技能
/// </summary>
public class Com_BattleAutoFight : IUIGeneral
{
    #region 模板方法
    /// <summary>
    /// Prefab path returned by GetResPath; the fields below are filled from the ReferenceCollector
    /// on that prefab.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battleautofight.prefab";

    /// <summary>
    /// Its game object is the widget root that SetVisible shows and hides.
    /// </summary>
    public ReferenceCollector collector;
    public CustomButton m_Btn_Skill1;
    public Com_Skill m_Com_Skill1;
    public TextMeshProUGUI m_Txt_Skill1;
    public CustomButton m_Btn_Skill2;
    public Com_Skill m_Com_Skill2;
    public TextMeshProUGUI m_Txt_Skill2;
    public CustomButton m_Btn_Auto;
    /// <summary>
    /// Container for the countdown; it is shown only while AUTO_COUNTDOWN_UI sends a nonzero value.
    /// </summary>
    public GameObject m_Obj_Time;
    public TextMeshProUGUI m_Txt_Time;
    public CustomButton m_Btn_More;

    /// <summary>
    /// Slot 0 is skill one and slot 1 is skill two; event handlers index m_ComSkills by this.
    /// </summary>
    private void OnInit()
    {
        this.m_ComSkills = new Com_Skill[2];
        this.m_ComSkills[0] = this.m_Com_Skill1;
        this.m_ComSkills[1] = this.m_Com_Skill2;
        this.m_Event = Manager<BattleManager>.Instance.OnEvent.Add(this.OnEvent);
        this.m_Btn_Auto.onClick.AddListener(this.OnClickAuto);
        this.m_Btn_Skill1.onClick.AddListener(this.OnClickSkill1);
        this.m_Btn_Skill2.onClick.AddListener(this.OnClickSkill2);
        this.m_Btn_More.onClick.AddListener(this.OnClickMore);
        // Per uid, two remembered card skills: index 0 for skill one and index 1 for skill two.
        this.vipSkillRecord = new Dictionary<string, Proto_TechData[]>();
    }

    /// <summary>
    /// Unsubscribes from battle events; without it OnEvent would keep firing after the UI is
    /// cleared.
    /// </summary>
    private void OnClear()
    {
        Manager<BattleManager>.Instance.OnEvent.Remove(this.m_Event);
        this.m_Event = null;

        this.vipSkillRecord.Clear();
        this.vipSkillRecord = null;

    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Binds only when the object carries a ReferenceCollector. Otherwise nothing is assigned and
    /// OnInit does not run, so every field stays null and ClearGeneralObjects would throw on
    /// m_Com_Skill1.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// ReferenceMap slots are positional and must match the prefab order. OnInit runs last because
    /// it needs the assigned buttons and skills.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        // An `as` cast yields null on a type mismatch rather than throwing, so a reordered prefab
        // shows up later as a null reference, not here.
        this.m_Btn_Skill1 = objs[0] as CustomButton;
        // Com_Skill is a plain object created here and bound to the exported sub-UI found in slot
        // 1; slot 4 is bound the same way for skill two.
        this.m_Com_Skill1 = new Com_Skill();
        this.m_Com_Skill1.InitGeneralObjects(objs[1] as ExportUI);
        this.m_Txt_Skill1 = objs[2] as TextMeshProUGUI;
        this.m_Btn_Skill2 = objs[3] as CustomButton;
        this.m_Com_Skill2 = new Com_Skill();
        this.m_Com_Skill2.InitGeneralObjects(objs[4] as ExportUI);
        this.m_Txt_Skill2 = objs[5] as TextMeshProUGUI;
        this.m_Btn_Auto = objs[6] as CustomButton;
        this.m_Obj_Time = objs[7] as GameObject;
        this.m_Txt_Time = objs[8] as TextMeshProUGUI;
        this.m_Btn_More = objs[9] as CustomButton;
        this.OnInit();
    }

    /// <summary>
    /// OnClear runs first, while m_Event still holds the handle that Remove needs. Each child
    /// Com_Skill is cleared before its reference is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        this.m_Btn_Skill1 = null;
        this.m_Com_Skill1.ClearGeneralObjects();
        this.m_Com_Skill1 = null;
        this.m_Txt_Skill1 = null;
        this.m_Btn_Skill2 = null;
        this.m_Com_Skill2.ClearGeneralObjects();
        this.m_Com_Skill2 = null;
        this.m_Txt_Skill2 = null;
        this.m_Btn_Auto = null;
        this.m_Obj_Time = null;
        this.m_Txt_Time = null;
        this.m_Btn_More = null;
    }
    #endregion


    /// <summary>
    /// Handle returned by OnEvent.Add; OnClear passes it back to Remove.
    /// </summary>
    private MEventHandle m_Event;
    private Com_Skill[] m_ComSkills;
    /// <summary>
    /// The select marker currently lit, from either skill slot; at most one is active at a time.
    /// </summary>
    private GameObject m_Select;
    /// <summary>
    /// Filled only by the AUTOFIGHT_SHOW_SKILL1/2 events and read by RefreshSkill; it is emptied in
    /// OnClear.
    /// </summary>
    private Dictionary<string, Proto_TechData[]> vipSkillRecord;

    /// <summary>
    /// 监听事件
    /// </summary>
    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            // The skill panel closed, so the highlight set by OnClickSkill1/2 is cleared.
            case BATTLE_TYPE_EVENT.SELECT_SKILL_CLOSE:
                if (this.m_Select != null)
                {
                    this.m_Select.SetActive(false);
                }
                this.m_Select = null;
                break;
            // The payload is unboxed as int, so any other payload type throws here.
            case BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI:
                {
                    //倒计时
                    int arg = (int)_obj;
                    // For example, 0 hides the timer, while 5 shows it with the text "5".
                    if (arg == 0)
                    {
                        m_Obj_Time.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_Obj_Time.gameObject.SetActive(true);
                        m_Txt_Time.text = arg.ToString();
                    }
                }
                break;
            case BATTLE_TYPE_EVENT.SHOW_AUTO_UI:
                //开启关闭自动战斗
                {
                    // Only turning auto on refreshes; turning it off leaves the slots and label as
                    // they are.
                    bool flag = (bool)_obj;
                    if (flag)
                    {
                        this.RefreshSkill();
                        // The same label OnClickAuto sets when auto is turned on, so the button
                        // reads the same whichever path switched auto on.
                        this.m_Btn_Auto.Title.text = "取消";
                    }
                }
                break;
            case BATTLE_TYPE_EVENT.SETTING_AUTO_SWITCH:
                //设置自动技能开关
                RefreshSkill();
                break;
            // At battle start the widget and all four slot controls follow IsAutoBattle together,
            // so in manual mode the slots stay hidden even if the root is shown later.
            case BATTLE_TYPE_EVENT.BATTLE_RUN:
                //开始战斗
                this.SetVisible(Manager<BattleManager>.Instance.IsAutoBattle);
                this.m_Btn_Skill1.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
                this.m_Btn_Skill2.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
                this.m_Txt_Skill1.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
                this.m_Txt_Skill2.gameObject.SetActive(Manager<BattleManager>.Instance.IsAutoBattle);
                break;
            // The replacement goes through the same path as a manual pick for slot two, so it is
            // written to the config, sent and redrawn.
            case BATTLE_TYPE_EVENT.AUTO_CHANGE_ATTACK:
                //自动攻击情况下，前端替换攻击
                Proto_TechData info = _obj as Proto_TechData;
                this.OnSkill2Callback(info);
                break;
            case BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL1:
                //显示卡片技能
                {
                    // A payload that is not Proto_TechData becomes null and is still stored, so
                    // that slot's record is empty.
                    Proto_TechData _vipskill = _obj as Proto_TechData;
                    // The card skill is stored under the current account even if another member is
                    // displayed; it is drawn only when that account is the shown uid.
                    string _uid = BattleDataHolder.CurrentAccount;
                    if (!this.vipSkillRecord.ContainsKey(_uid))
                        this.vipSkillRecord.Add(_uid, new Proto_TechData[2]);
                    this.vipSkillRecord[_uid][0] = _vipskill;
                    // GetUid also writes the resolved uid back to AutoUid.
                    if (_uid == this.GetUid())
                    {
                        this.m_ComSkills[0].SetData(_vipskill, null, -1, null, false, false, true);
                        this.m_ComSkills[0].m_Txt_Name.gameObject.SetActive(false);
                    }
                }
                break;
            case BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL2:
                {
                    Proto_TechData _vipskill = _obj as Proto_TechData;
                    string _uid = BattleDataHolder.CurrentAccount;
                    if (!this.vipSkillRecord.ContainsKey(_uid))
                        this.vipSkillRecord.Add(_uid, new Proto_TechData[2]);
                    this.vipSkillRecord[_uid][1] = _vipskill;

                    if (_uid == this.GetUid())
                    {
                        m_ComSkills[1].SetData(_vipskill, null, -1, null, false, false, true);
                        m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
                    }
                }
                break;
            // END_SELECT is received but changes nothing in this widget.
            case BATTLE_TYPE_EVENT.END_SELECT:
                //结束等待选择
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 取得玩家uid
    /// </summary>
    private string GetUid()
    {
        // The uid starts as AutoUid, or the main player if that is empty. It then falls back to
        // the main player unless both IsMulti and IsTeam hold for it. For example, a set AutoUid
        // for which IsTeam is false resolves to MainPlayerUid.
        string uid = Manager<BattleManager>.Instance.AutoUid;
        if (string.IsNullOrEmpty(uid))
        {
            uid = PlayerDataHolder.MainPlayerUid;
        }
        if (!Manager<TeamManager>.Instance.IsMulti(uid) || !Manager<TeamManager>.Instance.IsTeam(uid))
        {
            uid = PlayerDataHolder.MainPlayerUid;
        }
        // The resolved uid is written back, so later reads of AutoUid see the value already
        // checked here.
        Manager<BattleManager>.Instance.AutoUid = uid;
        return uid;
    }

    /// <summary>
    /// Redraws both slots for the resolved uid: the labels first, then slot one, then slot two.
    /// Each slot tries the cached card skill before the configured skill, and falls back to an
    /// empty Add(null).
    /// </summary>
    private void RefreshSkill()
    {
        string uid = this.GetUid();
        // The player is used without a null check, so the resolved uid must map to a loaded
        // player.
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);

        // Both labels are forced on here, even if BATTLE_RUN hid them.
        m_Txt_Skill1.gameObject.SetActive(true);
        m_Txt_Skill2.gameObject.SetActive(true);
        // battlePetID above -1 means a pet is in battle, so the slots read character and pet
        // rather than first and second action.
        if (player.battlePetID > -1)
        {
            m_Txt_Skill1.text = "角色";
            m_Txt_Skill2.text = "宠物";
        }
        else
        {
            m_Txt_Skill1.text = "一动";
            m_Txt_Skill2.text = "二动";
        }
        // Set only when a card skill was drawn in slot one; the configured lookup below runs only
        // while it is false.
        bool flg_show_vip = false;
        Proto_BattleConfig detail = null;
        Proto_TechData info = null;
        // Only a value of 1 enables the card skill; any other switch value uses the configured
        // skill.
        int type = Manager<BattleAutoSkillManager>.Instance.GetAutoSkillSwitch(uid, (int)BATTLE_INDEX.ONE);
        // The card skill replaces the configured skill only when the month card is open, the
        // switch is on and a record exists for this uid. An unusable record falls through to the
        // configured skill.
        if (player.MonthCardOpen && type == 1 && this.vipSkillRecord.ContainsKey(uid))
        {
            //情侣卡显示情侣卡技能1
            info = this.vipSkillRecord[uid][0];
            if (info != null && info.Use)
            {
                m_ComSkills[0].SetData(info, null, -1, null, false, false, true);
                m_ComSkills[0].m_Txt_Name.gameObject.SetActive(false);
                flg_show_vip = true;
            }
        }
        if (!flg_show_vip)
        {
            // Slot one always reads the player's first-action config, whether or not a pet is in
            // battle.
            detail = Manager<BattleManager>.Instance.GetAutoConfig(uid, (int)BATTLE_INDEX.ONE, (int)BATTLE_INDEX.ONE, 0);
            info = Manager<BattleManager>.Instance.GetSkill(uid, (int)BATTLE_INDEX.ONE, (int)BATTLE_INDEX.ONE, detail);
            if (info != null && info.Use)
            {
                m_ComSkills[0].SetData(info, null, -1, null, false, false, true);
                m_ComSkills[0].m_Txt_Name.gameObject.SetActive(false);
            }
            else
            {
                m_ComSkills[0].Add(null);
            }
        }

        // Reset so that slot two makes its own choice between card and configured skill.
        flg_show_vip = false;
        // With a pet, slot two follows the switch for index 1; without one, it reuses slot one's
        // switch.
        bool flg_vip_type2 = player.battlePetID != -1 ? Manager<BattleAutoSkillManager>.Instance.GetAutoSkillSwitch(uid, 1) == 1 : type == 1;
        if (player.MonthCardOpen && flg_vip_type2 && this.vipSkillRecord.ContainsKey(uid))
        {
            //情侣卡显示情侣卡技能2
            info = this.vipSkillRecord[uid][1];
            if (info != null && info.Use)
            {
                m_ComSkills[1].SetData(info, null, -1, null, false, false, true);
                m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
                flg_show_vip = true;
            }
        }

        if (!flg_show_vip)
        {
            // Type 0 means slot two is a second player action; otherwise it is the pet's action,
            // configured by pet id.
            if (Manager<BattleManager>.Instance.GetAutoSkillType(uid, (int)BATTLE_INDEX.TWO) == 0)
            {
                detail = Manager<BattleManager>.Instance.GetAutoConfig(uid, (int)BATTLE_INDEX.ONE, (int)BATTLE_INDEX.TWO, 0);
                info = Manager<BattleManager>.Instance.GetSkill(uid, (int)BATTLE_INDEX.TWO, (int)BATTLE_INDEX.ONE, detail);
                if (info != null && info.Use)
                {
                    m_ComSkills[1].SetData(info, null, -1, null, false, false, true);
                    m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
                }
                else
                {
                    m_ComSkills[1].Add(null);
                }
            }
            else
            {
                // The pet branch looks up its config by battlePetID, not by a fixed action index.
                detail = Manager<BattleManager>.Instance.GetAutoConfig(uid, (int)BATTLE_INDEX.TWO, player.battlePetID, 0);
                info = Manager<BattleManager>.Instance.GetSkill(uid, (int)BATTLE_INDEX.TWO, (int)BATTLE_INDEX.TWO, detail);
                if (info != null && info.Use)
                {
                    m_ComSkills[1].SetData(info, null, -1, null, false, false, true);
                    m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
                }
                else
                {
                    m_ComSkills[1].Add(null);
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the whole widget by toggling the collector's game object.
    /// </summary>
    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// 点击切换按钮
    /// </summary>
    private void OnClickAuto()
    {
        // In PvP mode the tip is shown and nothing else happens: the label stays unchanged and no
        // event is sent.
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
        {
            Manager<NotifyManager>.Instance.Tip("PVP下不允许自动战斗哟", false);
            return;
        }

        // The label shows the next state; the dispatch sends the inverse of the current
        // IsAutoBattle.
        if (Manager<BattleManager>.Instance.IsAutoBattle)
        {
            // If a command is already running, only the tip is added; the switch to manual still
            // goes ahead.
            if (Manager<BattleManager>.Instance.CmdRunningFlag)
            {
                Manager<NotifyManager>.Instance.Tip("下回合进入手动操作", false);
            }
            this.m_Btn_Auto.Title.text = "自动";
        }
        else
        {
            this.m_Btn_Auto.Title.text = "取消";
        }
        // Nothing in this method changes IsAutoBattle, so it still holds the value from before the
        // click and its negation is the state being requested.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, !Manager<BattleManager>.Instance.IsAutoBattle);
    }

    /// <summary>
    /// 点击更多设置
    /// </summary>
    private void OnClickMore()
    {
        // Opens the shared settings panel with argument 1.
        UIManager.GetUIPanel<CommonlyPanel>().Open(1);
    }

    /// <summary>
    /// 点击技能1
    /// </summary>
    private void OnClickSkill1()
    {
        string uid = this.GetUid();
        // The picker gets the acting uid, the slot's current tech data and OnSkill1Callback, which
        // runs when a skill is picked.
        UIManager.GetUIPanel<BattleSkillPanel>().Open(uid, BATTLE_SKILL_OPERATION.AUTO_ONE, this.OnSkill1Callback, this.m_Com_Skill1.GetTechData(), null);
        if (this.m_Select != null)
        {
            this.m_Select.SetActive(false);
        }
        // The previous marker is switched off first, so at most one slot is highlighted.
        this.m_Select = this.m_Com_Skill1.m_Obj_Select;
        this.m_Select.SetActive(true);
    }
    /// <summary>
    /// Config slot 0 is rewritten: type 3 points at the matching magic index and tech, while 73 and
    /// 74 map to types 1 and 2. Any other unmatched id leaves the slot unchanged before it is sent.
    /// </summary>
    private void OnSkill1Callback(Proto_TechData info)
    {
        // The uid is resolved again at callback time, so the write goes to whoever is acting when
        // the pick completes.
        string uid = this.GetUid();
        bool flag = false;
        // The indexer throws if the uid has no auto config entry.
        RepeatedField<Proto_BattleConfig> newAutoConfigs = Manager<BattleManager>.Instance.PlayerAutoConfigs[uid].Config;
        // Each entry is compared by skillId with the picked skill.
        Dictionary<int, MagicData> newMagicDatas = PlayerDataHolder.GetMagicDatasFromUid(uid);
        // Keys are read as 0..Count-1, so the dictionary is assumed to be densely keyed from 0.
        for (int i = 0; i < newMagicDatas.Count; i++)
        {
            // The first match wins. For example, if the entry at key 2 matches, the config becomes
            // Type 3, Skillindex 2, and Techindex is taken from the picked info.
            if (newMagicDatas[i].skillId == info.SkillId)
            {
                newAutoConfigs[0].Type = 3;
                newAutoConfigs[0].Skillindex = i;
                newAutoConfigs[0].Techindex = info.Index;
                flag = true;
                break;
            }
        }
        if (!flag)
        {
            // Fallback ids used when no magic entry matched; each sets a fixed type with both
            // indices at 0.
            if (info.SkillId == 73)
            {
                newAutoConfigs[0].Type = 1;
                newAutoConfigs[0].Skillindex = 0;
                newAutoConfigs[0].Techindex = 0;
            }
            else if (info.SkillId == 74)
            {
                newAutoConfigs[0].Type = 2;
                newAutoConfigs[0].Skillindex = 0;
                newAutoConfigs[0].Techindex = 0;
            }
        }
        // The edits above change the entry held in PlayerAutoConfigs itself, not a copy, before
        // this send.
        Manager<BattleManager>.Instance.SendBattleConfig(uid, (int)BATTLE_INDEX.ONE, (int)BATTLE_INDEX.ONE);
        // The slot is redrawn from the edited config entry rather than from the picked info.
        info = Manager<BattleManager>.Instance.GetSkill(uid, (int)BATTLE_INDEX.TWO, (int)BATTLE_INDEX.ONE, newAutoConfigs[0]);
        if (info != null && info.Use)
        {
            m_ComSkills[0].SetData(info, null, -1, null, false, false, true);
            m_ComSkills[0].m_Txt_Name.gameObject.SetActive(false);
        }
        else
        {
            m_ComSkills[0].Add(null);
        }
    }

    /// <summary>
    /// 技能2回调
    /// </summary>
    private void OnSkill2Callback(Proto_TechData info)
    {
        string uid = this.GetUid();
        // Type 0 means slot two is a second player action. This branch mirrors OnSkill1Callback,
        // but on config entry 1 and with a send for index TWO.
        if (Manager<BattleManager>.Instance.GetAutoSkillType(uid, (int)BATTLE_INDEX.TWO) == 0)
        {
            bool flag = false;
            RepeatedField<Proto_BattleConfig> newAutoConfigs = Manager<BattleManager>.Instance.PlayerAutoConfigs[uid].Config;
            Dictionary<int, MagicData> newMagicDatas = PlayerDataHolder.GetMagicDatasFromUid(uid);
            for (int i = 0; i < newMagicDatas.Count; i++)
            {
                if (newMagicDatas[i].skillId == info.SkillId)
                {
                    newAutoConfigs[1].Type = 3;
                    newAutoConfigs[1].Skillindex = i;
                    newAutoConfigs[1].Techindex = info.Index;
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                if (info.SkillId == 73)
                {
                    newAutoConfigs[1].Type = 1;
                    newAutoConfigs[1].Skillindex = 0;
                    newAutoConfigs[1].Techindex = 0;
                }
                else if (info.SkillId == 74)
                {
                    newAutoConfigs[1].Type = 2;
                    newAutoConfigs[1].Skillindex = 0;
                    newAutoConfigs[1].Techindex = 0;
                }
            }
            Manager<BattleManager>.Instance.SendBattleConfig(uid, (int)BATTLE_INDEX.ONE, (int)BATTLE_INDEX.TWO);
            info = Manager<BattleManager>.Instance.GetSkill(uid, (int)BATTLE_INDEX.TWO, (int)BATTLE_INDEX.ONE, newAutoConfigs[1]);
            if (info != null && info.Use)
            {
                m_ComSkills[1].SetData(info, null, -1, null, false, false, true);
                m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
            }
            else
            {
                m_ComSkills[1].Add(null);
            }
        }
        else
        {
            bool flag = false;
            // The pet id is read from the player and used both to index pet data and to select the
            // config.
            short petid = PlayerDataHolder.GetPlayerFromUid(uid).battlePetID;
            // Indexes pet data by battlePetID, so this branch assumes a pet is in battle.
            PetData data = PlayerDataHolder.GetPetDatasFromUid(uid)[(int)petid];
            // This returned config object is edited in place below and then passed to GetSkill.
            Proto_BattleConfig newAutoConfigs = Manager<BattleManager>.Instance.GetAutoConfig(uid, (int)BATTLE_INDEX.TWO, petid, 0);
            // The first pet skill with the same SkillId wins; Skillindex stays 0 and Techindex
            // comes from the pet's own entry, not from the picked info.
            for (int i = 0; i < data.data.PetSkills.Count; i++)
            {
                Proto_TechData info2 = data.data.PetSkills[i];
                if (info2 != null && info2.SkillId == info.SkillId)
                {
                    flag = true;
                    newAutoConfigs.Type = 3;
                    newAutoConfigs.Skillindex = 0;
                    newAutoConfigs.Techindex = info2.Index;
                    break;
                }
            }
            if (!flag)
            {
                // 170 is the only fallback id here; any other unmatched id leaves this config as
                // it was before the send.
                if (info.SkillId == 170)
                {
                    newAutoConfigs.Type = 4;
                    newAutoConfigs.Skillindex = 0;
                    newAutoConfigs.Techindex = 0;
                }
            }
            // The send is keyed by petid, matching the GetAutoConfig lookup above.
            Manager<BattleManager>.Instance.SendBattleConfig(uid, (int)BATTLE_INDEX.TWO, petid);
            info = Manager<BattleManager>.Instance.GetSkill(uid, (int)BATTLE_INDEX.TWO, (int)BATTLE_INDEX.TWO, newAutoConfigs);
            if (info != null && info.Use)
            {
                m_ComSkills[1].SetData(info, null, -1, null, false, false, true);
                m_ComSkills[1].m_Txt_Name.gameObject.SetActive(false);
            }
            else
            {
                m_ComSkills[1].Add(null);
            }
        }
    }

    /// <summary>
    /// Opens the picker for slot two and moves the highlight onto it; SELECT_SKILL_CLOSE clears it.
    /// </summary>
    private void OnClickSkill2()
    {
        string uid = this.GetUid();
        UIManager.GetUIPanel<BattleSkillPanel>().Open(uid, BATTLE_SKILL_OPERATION.AUTO_TWO, this.OnSkill2Callback, this.m_Com_Skill2.GetTechData(), null);
        if (this.m_Select != null)
        {
            this.m_Select.SetActive(false);
        }
        // Like slot one, the previous marker is switched off first so that only slot two's marker
        // is lit.
        this.m_Select = this.m_Com_Skill2.m_Obj_Select;
        this.m_Select.SetActive(true);
    }
}
