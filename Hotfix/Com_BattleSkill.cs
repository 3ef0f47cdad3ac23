/*
 * Drives the battle skill panel. InitGeneralObjects binds the prefab's referenced objects by fixed
 * index and wraps the nested heads and skill buttons in their own component objects. OnInit then
 * gathers the fifteen skill slots into an array and hooks the attack and defense buttons. SetData
 * is the per-turn entry point: it shows the panel for one uid, picks a player or pet skill list
 * from the operation type and auto-skill state, fills the slots, and restores the highlight for
 * the skill named in info. Clicks move the single shared selection frame in m_Select and pass a
 * skill payload to the callback stored by the latest SetData.
 */
using System;
using System.Collections.Generic;

public class Com_BattleSkill : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battleskill.prefab";
    
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_SingleHead;
    public Com_PlayerHead m_Com_PlayerHead;
    public Com_PetHead m_Com_PetHead;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public UnityEngine.GameObject m_Obj_SingleBg;
    public UnityEngine.GameObject m_Obj_Multi;
    public Com_Skill m_Com_Attack;
    public Com_Skill m_Com_Defense;
    public Com_Skill m_Com_Skill1;
    public Com_Skill m_Com_Skill2;
    public Com_Skill m_Com_Skill3;
    public Com_Skill m_Com_Skill4;
    public Com_Skill m_Com_Skill5;
    public Com_Skill m_Com_Skill6;
    public Com_Skill m_Com_Skill7;
    public Com_Skill m_Com_Skill8;
    public Com_Skill m_Com_Skill9;
    public Com_Skill m_Com_Skill10;
    public Com_Skill m_Com_Skill11;
    public Com_Skill m_Com_Skill12;
    public Com_Skill m_Com_Skill13;
    public Com_Skill m_Com_Skill14;
    public Com_Skill m_Com_Skill15;
    public Com_Skill m_Com_None;
    private System.Action<object> m_Callback;

    private string m_Uid;

    private BATTLE_SKILL_OPERATION m_Type;

    /// <summary>
    /// Slots 0 to 14 hold Skill1 to Skill15 in order, so a skill keyed i in the player's magic
    /// dictionary or at position i in the pet list always lands in slot i.
    /// </summary>
    private Com_Skill[] m_ComSkills; // 技能组件集合

    /// <summary>
    /// Selection frame currently lit; every handler hides it before activating a new one, so at
    /// most one frame shows at a time.
    /// </summary>
    private UnityEngine.GameObject m_Select;

    private int m_VariantState;

    private void OnInit()
    {
        // Must run after InitGeneralObjects has created the Com_Skill wrappers, because the array
        // copies those references; OnClear drops it, and it is rebuilt on every bind.
        this.m_ComSkills = new Com_Skill[15];
        this.m_ComSkills[0] = m_Com_Skill1;
        this.m_ComSkills[1] = m_Com_Skill2;
        this.m_ComSkills[2] = m_Com_Skill3;
        this.m_ComSkills[3] = m_Com_Skill4;
        this.m_ComSkills[4] = m_Com_Skill5;
        this.m_ComSkills[5] = m_Com_Skill6;
        this.m_ComSkills[6] = m_Com_Skill7;
        this.m_ComSkills[7] = m_Com_Skill8;
        this.m_ComSkills[8] = m_Com_Skill9;
        this.m_ComSkills[9] = m_Com_Skill10;
        this.m_ComSkills[10] = m_Com_Skill11;
        this.m_ComSkills[11] = m_Com_Skill12;
        this.m_ComSkills[12] = m_Com_Skill13;
        this.m_ComSkills[13] = m_Com_Skill14;
        this.m_ComSkills[14] = m_Com_Skill15;

        // Only the attack and defense buttons get fixed listeners here; slot clicks are wired per
        // call in SetData through the callbacks handed to each Com_Skill.
        this.m_Com_Attack.Button.onClick.AddListener(this.OnClickAttack);
        this.m_Com_Defense.Button.onClick.AddListener(this.OnClickDefense);
    }

    /// <summary>
    /// Drops per-call state; ClearGeneralObjects runs it before it releases the child components.
    /// </summary>
    private void OnClear()
    {
        this.m_Callback = null;
        this.m_ComSkills = null;
        this.m_Uid = "";
        this.m_Select = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// When the object has no ReferenceCollector, nothing is bound and every field stays as it was.
    /// </summary>
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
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
        // Indices are positional: 0 SingleHead, 1 and 2 the player and pet heads, 3 name text, 4
        // SingleBg, 5 Multi, 6 and 7 attack and defense, 8 to 22 the fifteen skills, 23 the none
        // slot; the prefab's reference list must keep exactly this order.
        UnityEngine.Object[] array = collector.ReferenceMap;
        this.m_Obj_SingleHead = array[0] as UnityEngine.GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(array[1] as ExportUI);
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(array[2] as ExportUI);
        this.m_Txt_Name = array[3] as TMPro.TextMeshProUGUI;
        this.m_Obj_SingleBg = array[4] as UnityEngine.GameObject;
        this.m_Obj_Multi = array[5] as UnityEngine.GameObject;
        m_Com_Attack = new Com_Skill();
        m_Com_Attack.InitGeneralObjects(array[6] as ExportUI);
        m_Com_Defense = new Com_Skill();
        m_Com_Defense.InitGeneralObjects(array[7] as ExportUI);
        m_Com_Skill1 = new Com_Skill();
        m_Com_Skill1.InitGeneralObjects(array[8] as ExportUI);
        m_Com_Skill2 = new Com_Skill();
        m_Com_Skill2.InitGeneralObjects(array[9] as ExportUI);
        m_Com_Skill3 = new Com_Skill();
        m_Com_Skill3.InitGeneralObjects(array[10] as ExportUI);
        m_Com_Skill4 = new Com_Skill();
        m_Com_Skill4.InitGeneralObjects(array[11] as ExportUI);
        m_Com_Skill5 = new Com_Skill();
        m_Com_Skill5.InitGeneralObjects(array[12] as ExportUI);
        m_Com_Skill6 = new Com_Skill();
        m_Com_Skill6.InitGeneralObjects(array[13] as ExportUI);
        m_Com_Skill7 = new Com_Skill();
        m_Com_Skill7.InitGeneralObjects(array[14] as ExportUI);
        m_Com_Skill8 = new Com_Skill();
        m_Com_Skill8.InitGeneralObjects(array[15] as ExportUI);
        m_Com_Skill9 = new Com_Skill();
        m_Com_Skill9.InitGeneralObjects(array[16] as ExportUI);
        m_Com_Skill10 = new Com_Skill();
        m_Com_Skill10.InitGeneralObjects(array[17] as ExportUI);
        m_Com_Skill11 = new Com_Skill();
        m_Com_Skill11.InitGeneralObjects(array[18] as ExportUI);
        m_Com_Skill12 = new Com_Skill();
        m_Com_Skill12.InitGeneralObjects(array[19] as ExportUI);
        m_Com_Skill13 = new Com_Skill();
        m_Com_Skill13.InitGeneralObjects(array[20] as ExportUI);
        m_Com_Skill14 = new Com_Skill();
        m_Com_Skill14.InitGeneralObjects(array[21] as ExportUI);
        m_Com_Skill15 = new Com_Skill();
        m_Com_Skill15.InitGeneralObjects(array[22] as ExportUI);
        m_Com_None = new Com_Skill();
        m_Com_None.InitGeneralObjects(array[23] as ExportUI);
        // OnInit reads m_Com_Attack, m_Com_Defense and the skill fields, so it has to come after
        // they are built.
        this.OnInit();
    }

    /// <summary>
    /// Each nested wrapper is cleared before its field is nulled; the wrappers are dereferenced
    /// without checks, so this expects a prior InitGeneralObjects.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        this.m_Obj_SingleHead = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        this.m_Txt_Name = null;
        this.m_Obj_SingleBg = null;
        this.m_Obj_Multi = null;
        m_Com_Attack.ClearGeneralObjects();
        m_Com_Attack = null;
        m_Com_Defense.ClearGeneralObjects();
        m_Com_Defense = null;
        m_Com_Skill1.ClearGeneralObjects();
        m_Com_Skill1 = null;
        m_Com_Skill2.ClearGeneralObjects();
        m_Com_Skill2 = null;
        m_Com_Skill3.ClearGeneralObjects();
        m_Com_Skill3 = null;
        m_Com_Skill4.ClearGeneralObjects();
        m_Com_Skill4 = null;
        m_Com_Skill5.ClearGeneralObjects();
        m_Com_Skill5 = null;
        m_Com_Skill6.ClearGeneralObjects();
        m_Com_Skill6 = null;
        m_Com_Skill7.ClearGeneralObjects();
        m_Com_Skill7 = null;
        m_Com_Skill8.ClearGeneralObjects();
        m_Com_Skill8 = null;
        m_Com_Skill9.ClearGeneralObjects();
        m_Com_Skill9 = null;
        m_Com_Skill10.ClearGeneralObjects();
        m_Com_Skill10 = null;
        m_Com_Skill11.ClearGeneralObjects();
        m_Com_Skill11 = null;
        m_Com_Skill12.ClearGeneralObjects();
        m_Com_Skill12 = null;
        m_Com_Skill13.ClearGeneralObjects();
        m_Com_Skill13 = null;
        m_Com_Skill14.ClearGeneralObjects();
        m_Com_Skill14 = null;
        m_Com_Skill15.ClearGeneralObjects();
        m_Com_Skill15 = null;
        m_Com_None.ClearGeneralObjects();
        m_Com_None = null;
    }

    private void OnClickAttack()
    {
        // Builds the fixed attack payload (tech 7300, skill 73); SetData treats skill 73 as this
        // attack entry when it restores or forces a selection.
        Proto_TechData skillData = new Proto_TechData();
        skillData.Use = true;
        skillData.TechId = 7300;
        skillData.SkillId = 73;
        skillData.Memo = "能以普通物理攻击给与打击";
        skillData.Name = "攻击";
        // 之前的需隐藏
        if (this.m_Select != null)
            this.m_Select.SetActive(false);
        this.m_Select = m_Com_Attack.m_Obj_Select;
        this.m_Select.SetActive(true);
        // m_Callback is null until SetData runs and again after OnClear, hence the
        // null-conditional call.
        this.m_Callback?.Invoke(skillData);
    }

    private void OnClickDefense()
    {
        // Same as the attack handler, but with the defense payload, skill 74 and tech 7400.
        Proto_TechData skillData = new Proto_TechData();
        skillData.Use = true;
        skillData.TechId = 7400;
        skillData.SkillId = 74;
        skillData.Memo = "能防守来自物理攻击的打击";
        skillData.Name = "防御";
        // 之前的需隐藏
        if (this.m_Select != null)
            this.m_Select.SetActive(false);
        this.m_Select = m_Com_Defense.m_Obj_Select;
        this.m_Select.SetActive(true);
        this.m_Callback?.Invoke(skillData);
    }

    /// <summary>
    /// Toggles the whole panel's root object, not individual slots.
    /// </summary>
    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// uid selects the player, type selects the branch, _callback receives the payload of whatever
    /// gets clicked, and info is the earlier chosen skill to re-highlight, which may be null.
    /// </summary>
    public void SetData(string uid, BATTLE_SKILL_OPERATION type, System.Action<object> _callback, Proto_TechData info)
    {
        // Defaults to 0, so an operation type outside the four listed cases falls through to the
        // player skill list.
        int skillType = 0;
        // 之前的需隐藏
        if (this.m_Select != null)
        {
            this.m_Select.SetActive(false);
            this.m_Select = null;
        }

        this.SetVisible(true);
        this.m_Uid = uid;
        this.m_Callback = _callback;
        this.m_Type = type;
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        // The player head is shown by default; the pet branch later swaps to the pet head inside
        // SetPetSkillsData.
        m_Com_PlayerHead.collector.gameObject.SetActive(true);
        m_Com_PetHead.collector.gameObject.SetActive(false);
        // 角色头像名字等级
        m_Com_PlayerHead.SetData(playerData);

        this.m_Txt_Name.text = playerData.name ?? "";
        m_Com_PlayerHead.m_Txt_Level.text = playerData.level.ToString();
        // Manual player and pet modes hide the fixed attack and defense buttons; AUTO_ONE always
        // shows them, and AUTO_TWO shows them only when its auto skill type is 0.
        switch (m_Type)
        {
            // 角色
            case BATTLE_SKILL_OPERATION.PLAYER:
                skillType = 0;
                m_Com_Attack.SetVisible(false);
                m_Com_Defense.SetVisible(false);
                break;
            // 宠物
            case BATTLE_SKILL_OPERATION.PET:
                skillType = 1;
                m_Com_Attack.SetVisible(false);
                m_Com_Defense.SetVisible(false);
                break;
            // 自动一
            case BATTLE_SKILL_OPERATION.AUTO_ONE:
                // The AUTO_SKILL_ONE event goes out first, then the auto skill type stored at
                // index 0 picks the list: 0 fills player skills, 1 fills pet skills.
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_SKILL_ONE, uid);
                skillType = Manager<BattleManager>.Instance.GetAutoSkillType(m_Uid, 0);
                m_Com_Attack.SetVisible(true);
                m_Com_Defense.SetVisible(true);
                break;
            // 自动二
            case BATTLE_SKILL_OPERATION.AUTO_TWO:
                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_SKILL_TWO, uid);
                // Reads index 1 instead of 0, and the same value also decides whether attack and
                // defense are offered.
                skillType = Manager<BattleManager>.Instance.GetAutoSkillType(m_Uid, 1);
                if (skillType == 0)
                {
                    m_Com_Attack.SetVisible(true);
                    m_Com_Defense.SetVisible(true);
                }
                else
                {
                    m_Com_Attack.SetVisible(false);
                    m_Com_Defense.SetVisible(false);
                }
                break;
        }
        // Case 0 fills slots from the player's magic data and case 1 from the battle pet; any
        // other value leaves the slots as they were.
        switch (skillType)
        {
            case 0:
                // Set to false when the auto config for this uid has Type 3; the slots are then
                // emptied and, if info named neither 73 nor 74, info is swapped for the attack
                // payload and a config update is sent.
                bool needSendData = true;// 是否需要发送默认攻击数据(物理攻击结束、传递默认攻击数据，点击选中物理攻击)
                // 自动一状态,入关自动2使用技能，不展示选中状态(未开启宠物)，需强制转为物理攻击
                Proto_BattleConfig tempConfig = null;
                if (m_Type == BATTLE_SKILL_OPERATION.AUTO_ONE)
                {
                    // The config is fetched only when the index 1 auto type is also 0; otherwise
                    // tempConfig stays null and the list is built normally.
                    if (Manager<BattleManager>.Instance.GetAutoSkillType(uid, 1) == 0)
                    {
                        tempConfig = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 1);
                    }
                    if (tempConfig != null && tempConfig.Type == 3)
                    {
                        needSendData = false;
                        // Example: info with SkillId 120 becomes the attack payload with 73 and
                        // triggers the send and SHOW_AUTO_UI; info with 73 or 74, or null info, is
                        // left alone and nothing is sent.
                        if (info != null && info.SkillId != 73 && info.SkillId != 74)
                        {
                            info = new Proto_TechData();
                            info.Use = true;
                            info.TechId = 7300;
                            info.SkillId = 73;
                            info.Memo = "能以普通物理攻击给与打击";
                            info.Name = "攻击";
                            Manager<BattleManager>.Instance.SendBattleConfig(this.m_Uid, 0);
                            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
                        }
                    }
                }
                // 自动二状态，并且未开启宠物没有展示选中状态，需强制转为物理攻击
                else if (m_Type == BATTLE_SKILL_OPERATION.AUTO_TWO)
                {
                    // Applies only when no battle pet is assigned, marked by battlePetID -1.
                    if (playerData.battlePetID == -1)
                    {
                        tempConfig = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 0);
                        if (tempConfig.Type == 3)
                        {
                            needSendData = false;
                            if (info != null && info.SkillId != 73 && info.SkillId != 74)
                            {
                                info = new Proto_TechData();
                                info.Use = true;
                                info.TechId = 7300;
                                info.SkillId = 73;
                                info.Memo = "能以普通物理攻击给与打击";
                                info.Name = "攻击";
                                Manager<BattleManager>.Instance.SendBattleConfig(this.m_Uid, 0, 1);
                                Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
                            }
                        }
                    }
                }
                // 赋予需要开启的技能技能，禁用的不开启
                if (needSendData)
                {
                    // 获取角色拥有的技能
                    Dictionary<int, MagicData> dic = PlayerDataHolder.GetMagicDatasFromUid(uid);
                    // Dictionary keys are slot indices 0 to 14; a missing key clears that slot by
                    // passing null.
                    for (int i = 0; i < 15; ++i)
                    {
                        if (dic.ContainsKey(i))
                        {
                            // Copied because the for variable is shared across iterations; without
                            // the copy every click lambda would read i as 15 and index past the
                            // array.
                            int index = i;
                            var mData = dic[i];
                            this.m_ComSkills[i].SetMagicData(mData, null, (object _obj) =>
                            {
                                // 之前的需隐藏
                                if (this.m_Select != null)
                                    this.m_Select.SetActive(false);

                                this.m_Select = this.m_ComSkills[index].m_Obj_Select;
                                this.m_Select.SetActive(true);
                                this.m_Callback(_obj);
                            }, false, m_Uid);
                            // Restores the earlier choice: when info names this skill and its
                            // useFlag is 1, the slot's Call runs.
                            if(info != null && mData.useFlag == 1 && info.SkillId == mData.skillId)
                            {
                                this.m_ComSkills[i].Call();
                            }
                        }
                        else
                        {
                            m_ComSkills[i].SetMagicData(null);
                        }
                    }
                }
                else
                {
                    // Type 3 config path: every slot is emptied so no player skill is offered.
                    for (int i = 0; i < 15; ++i)
                    {
                        m_ComSkills[i].SetMagicData(null);
                    }
                }

                // 自动战斗"接发攻击"出按钮选中黄色边框
                if (type == BATTLE_SKILL_OPERATION.AUTO_ONE|| type == BATTLE_SKILL_OPERATION.AUTO_TWO)
                {
                    if (info != null && info.SkillId == 73)
                    {
                        // 之前的需隐藏
                        if (this.m_Select != null)
                            this.m_Select.SetActive(false);
                        this.m_Select = m_Com_Attack.m_Obj_Select;
                        this.m_Select.SetActive(true);
                    }
                    else if (info != null && info.SkillId == 74)
                    {
                        // 之前的需隐藏
                        if (this.m_Select != null)
                            this.m_Select.SetActive(false);
                        this.m_Select = m_Com_Defense.m_Obj_Select;
                        this.m_Select.SetActive(true);
                    }
                }
                break;
            case 1:
                // 宠物信息展示
                PetData petData = PlayerDataHolder.GetPetDatasFromUid(uid)[(int)playerData.battlePetID];
                // Besides building the list, this switches the header from the player to the pet.
                List<Proto_TechData> skillDatas = SetPetSkillsData(petData);
                
                // 赋予需要开启的技能技能，禁用的不开启
                for (int i = 0; i < 15; ++i)
                {
                    // Every slot starts hidden; slots that get no entry below stay hidden.
                    m_ComSkills[i].SetVisible(false);
                }
                for (int i = 0; i < skillDatas.Count ; ++i)
                {
                    var mData = skillDatas[i];
                    int index = i;
                    // Passed to the slot as the affordability flag: with Fp 20 and current Mp 15
                    // it is false.
                    bool flag = mData.Fp <= petData.data.Mp;
                    // In manual pet mode 73 and 74 entries are skipped and their slots stay
                    // hidden; positions are not compacted, so later skills keep index i.
                    if (m_Type == BATTLE_SKILL_OPERATION.PET && (mData.SkillId == 73 || mData.SkillId == 74))
                        continue;
                    this.m_ComSkills[i].SetBattlePetSkillData(mData, (object _obj) =>
                    {
                        // Outside the auto modes the panel hides itself one frame after a pet
                        // skill click, so the hide lands after the current click handling has
                        // finished.
                        if(m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
                        {
                            Timer.AddFrameInvoke(1, () =>
                            {
                                SetVisible(false);
                            });
                        }                        // 之前的需隐藏
                        if (this.m_Select != null)
                            this.m_Select.SetActive(false);

                        this.m_Select = this.m_ComSkills[index].m_Obj_Select;
                        this.m_Select.SetActive(true);
                        this.m_Callback(_obj);
                    }, flag);
                    // Highlights the slot whose skill matches info directly, without running its
                    // click callback.
                    if(info != null && info.SkillId == mData.SkillId)
                    {
                        // 之前的需隐藏
                        if (this.m_Select != null)
                            this.m_Select.SetActive(false);

                        this.m_Select = this.m_ComSkills[i].m_Obj_Select;
                        this.m_Select.SetActive(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Builds the pet's skill list and, as a side effect, swaps the header to the pet's head, level
    /// and name.
    /// </summary>
    private List<Proto_TechData> SetPetSkillsData(PetData pet)
    {
        // A new list, so replacing entries below leaves pet.data.PetSkills itself unchanged.
        List<Proto_TechData> list = new List<Proto_TechData>();
        var skillDatas = pet.data.PetSkills;
        int tribe = pet.data.Tribe;
        for (int i = 0; i < skillDatas.Count; ++i)
        {
            list.Add(skillDatas[i]);
        }

        m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_Com_PetHead.collector.gameObject.SetActive(true);
        // 战宠头像名字等级
        m_Com_PetHead.SetData(pet.data, false);
        m_Com_PetHead.m_Txt_Level.text = pet.data.Level.ToString();           
        m_Txt_Name.text = pet.data.Name ?? "";

        // Skills in SolderMagicDataDic for this uid whose tribe matches the pet's fill unused
        // entries: each one takes the first entry with Use false, and because the new entry has
        // Use true it is never replaced again. Example: [A used, B unused, C unused] with matching
        // X and Y gives [A, X, Y]; a third match Z finds no free entry and is dropped.
        if (Manager<PetManager>.Instance.SolderMagicDataDic.ContainsKey(m_Uid))
        {
            var skillPool = Manager<PetManager>.Instance.SolderMagicDataDic[m_Uid];
            foreach (MagicData magicData in skillPool.Values)
            {
                if (magicData.tribe == tribe)
                {
                    Proto_TechData data = new Proto_TechData();
                    data.SkillId = magicData.skillId;
                    data.Name = magicData.name;
                    data.Memo = magicData.memo;
                    data.Level = magicData.level;
                    data.Use = true;
                    for (int j = 0; j < list.Count; ++j)
                    {
                        if (!list[j].Use)
                        {
                            list[j] = data;
                            break;
                        }
                    }
                }
            }
        }
        return list;
    }
}
