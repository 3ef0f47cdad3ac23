/*
 * Lets the player edit a character's automatic battle skills: four prioritised slots for the
 * character and four for the selected pet, each filled from a popup list of learned skills.
 * InitGeneralObjects binds the prefab's widgets by position, OnShow groups them into arrays and
 * wires buttons, and the Com_Mulit selector feeds the chosen uid to OnChangeUid. Slot settings are
 * dictionaries keyed by slot index, fetched from BattleAutoSkillManager. Popup entries call the
 * Add or Change methods, which edit a dictionary, redraw one section and set the manager's
 * needSendData flag. SendAllSetting runs for the outgoing uid on every uid change and again on
 * destroy.
 */
using System;
using System.Collections.Generic;
using cfg.Skill;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AutoSkillSettingPanel : UIPanel, IUIGeneral
{
    public AutoSkillSettingPanel() : base(EUILayer.Mid, EUIRepelType.Normal, EUIRepelType.All)
    {
        customRepelGroupId = 511;
    }

    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/autoskillsettingpanel.prefab";
    public string GetResPath()
    {
        return RESPATH;
    }

    #region General

    /// <summary>
    /// Set by InitGeneralObjects(ReferenceCollector); every widget field below is read from its
    /// ReferenceMap by a fixed position.
    /// </summary>
    public ReferenceCollector collector;
	public UnityEngine.UI.Button m_Btn_Bg;
	public CustomButton m_Btn_Close;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public UnityEngine.GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public UnityEngine.GameObject m_Obj_Default;
	public Com_Setting m_Com_PlayerSwitch;
	public Com_AutoSkillSetItem m_Com_PlayerAutoSkill1;
	public Com_AutoSkillSetItem m_Com_PlayerAutoSkill2;
	public Com_AutoSkillSetItem m_Com_PlayerAutoSkill3;
	public Com_AutoSkillSetItem m_Com_PlayerAutoSkill4;
	public Com_Setting m_Com_PetSwitch;
	public UnityEngine.GameObject m_Obj_PetSetting;
	public Com_AutoSkillSetItem m_Com_PetAutoSkill1;
	public Com_AutoSkillSetItem m_Com_PetAutoSkill2;
	public Com_AutoSkillSetItem m_Com_PetAutoSkill3;
	public Com_AutoSkillSetItem m_Com_PetAutoSkill4;
	public UnityEngine.GameObject m_Obj_NoPet;
	public Com_AutoSkillPetHead m_Com_PetHead1;
	public Com_AutoSkillPetHead m_Com_PetHead2;
	public Com_AutoSkillPetHead m_Com_PetHead3;
	public Com_AutoSkillPetHead m_Com_PetHead4;
	public Com_AutoSkillPetHead m_Com_PetHead5;
	public Com_Currency m_Currency;
	public UnityEngine.GameObject m_Obj_ChoseSkill;
	public TMPro.TextMeshProUGUI m_Txt_SkillTitle;
	public Com_RoleSkill m_Com_RoleSkill1;
	public Com_RoleSkill m_Com_RoleSkill2;
	public Com_RoleSkill m_Com_RoleSkill3;
	public Com_RoleSkill m_Com_RoleSkill4;
	public Com_RoleSkill m_Com_RoleSkill5;
	public Com_RoleSkill m_Com_RoleSkill6;
	public Com_RoleSkill m_Com_RoleSkill7;
	public Com_RoleSkill m_Com_RoleSkill8;
	public Com_RoleSkill m_Com_RoleSkill9;
	public Com_RoleSkill m_Com_RoleSkill10;
	public Com_RoleSkill m_Com_RoleSkill11;
	public Com_RoleSkill m_Com_RoleSkill12;
	public Com_RoleSkill m_Com_RoleSkill13;
	public Com_RoleSkill m_Com_RoleSkill14;
	public Com_RoleSkill m_Com_RoleSkill15;
	public Com_RoleSkill m_Com_Attack;
	public Com_RoleSkill m_Com_Defense;

	/// <summary>
	/// Overload for callers holding only the root object. If that object has no ReferenceCollector,
	/// the call does nothing and every widget field keeps its previous value, which is null on a
	/// fresh panel.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	/// <summary>
	/// Fields are bound by index into ReferenceMap, so positions 0 to 47 must match the order in
	/// which the prefab's collector lists them. Each 'as' cast yields null on a type mismatch
	/// instead of throwing, so a reordered prefab gives wrong or null fields. Each Com_* composite
	/// is created here and initialises itself from its own ExportUI entry.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
			m_Btn_Bg = objs[0] as UnityEngine.UI.Button;
			m_Btn_Close = objs[1] as CustomButton;
			m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
			m_Obj_TabList = objs[3] as UnityEngine.GameObject;
			m_Tog_Tab_1 = objs[4] as CustomToggle;
			m_Tog_Tab_2 = objs[5] as CustomToggle;
			m_Tog_Tab_3 = objs[6] as CustomToggle;
			m_Tog_Tab_4 = objs[7] as CustomToggle;
			m_Tog_Tab_5 = objs[8] as CustomToggle;
			// The selector at position 9 is the one that OnShow later initialises with OnChangeUid
			// as its callback.
			m_Com_Mulit = new Com_Mulit();
			m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
			m_Obj_Default = objs[10] as UnityEngine.GameObject;
			m_Com_PlayerSwitch = new Com_Setting();
			m_Com_PlayerSwitch.InitGeneralObjects(objs[11] as ExportUI);
			m_Com_PlayerAutoSkill1 = new Com_AutoSkillSetItem();
			m_Com_PlayerAutoSkill1.InitGeneralObjects(objs[12] as ExportUI);
			m_Com_PlayerAutoSkill2 = new Com_AutoSkillSetItem();
			m_Com_PlayerAutoSkill2.InitGeneralObjects(objs[13] as ExportUI);
			m_Com_PlayerAutoSkill3 = new Com_AutoSkillSetItem();
			m_Com_PlayerAutoSkill3.InitGeneralObjects(objs[14] as ExportUI);
			m_Com_PlayerAutoSkill4 = new Com_AutoSkillSetItem();
			m_Com_PlayerAutoSkill4.InitGeneralObjects(objs[15] as ExportUI);
			m_Com_PetSwitch = new Com_Setting();
			m_Com_PetSwitch.InitGeneralObjects(objs[16] as ExportUI);
			m_Obj_PetSetting = objs[17] as UnityEngine.GameObject;
			m_Com_PetAutoSkill1 = new Com_AutoSkillSetItem();
			m_Com_PetAutoSkill1.InitGeneralObjects(objs[18] as ExportUI);
			m_Com_PetAutoSkill2 = new Com_AutoSkillSetItem();
			m_Com_PetAutoSkill2.InitGeneralObjects(objs[19] as ExportUI);
			m_Com_PetAutoSkill3 = new Com_AutoSkillSetItem();
			m_Com_PetAutoSkill3.InitGeneralObjects(objs[20] as ExportUI);
			m_Com_PetAutoSkill4 = new Com_AutoSkillSetItem();
			m_Com_PetAutoSkill4.InitGeneralObjects(objs[21] as ExportUI);
			m_Obj_NoPet = objs[22] as UnityEngine.GameObject;
			m_Com_PetHead1 = new Com_AutoSkillPetHead();
			m_Com_PetHead1.InitGeneralObjects(objs[23] as ExportUI);
			m_Com_PetHead2 = new Com_AutoSkillPetHead();
			m_Com_PetHead2.InitGeneralObjects(objs[24] as ExportUI);
			m_Com_PetHead3 = new Com_AutoSkillPetHead();
			m_Com_PetHead3.InitGeneralObjects(objs[25] as ExportUI);
			m_Com_PetHead4 = new Com_AutoSkillPetHead();
			m_Com_PetHead4.InitGeneralObjects(objs[26] as ExportUI);
			m_Com_PetHead5 = new Com_AutoSkillPetHead();
			m_Com_PetHead5.InitGeneralObjects(objs[27] as ExportUI);
			m_Currency = new Com_Currency();
			m_Currency.InitGeneralObjects(objs[28] as ExportUI);
			m_Obj_ChoseSkill = objs[29] as UnityEngine.GameObject;
			m_Txt_SkillTitle = objs[30] as TMPro.TextMeshProUGUI;
			m_Com_RoleSkill1 = new Com_RoleSkill();
			m_Com_RoleSkill1.InitGeneralObjects(objs[31] as ExportUI);
			m_Com_RoleSkill2 = new Com_RoleSkill();
			m_Com_RoleSkill2.InitGeneralObjects(objs[32] as ExportUI);
			m_Com_RoleSkill3 = new Com_RoleSkill();
			m_Com_RoleSkill3.InitGeneralObjects(objs[33] as ExportUI);
			m_Com_RoleSkill4 = new Com_RoleSkill();
			m_Com_RoleSkill4.InitGeneralObjects(objs[34] as ExportUI);
			m_Com_RoleSkill5 = new Com_RoleSkill();
			m_Com_RoleSkill5.InitGeneralObjects(objs[35] as ExportUI);
			m_Com_RoleSkill6 = new Com_RoleSkill();
			m_Com_RoleSkill6.InitGeneralObjects(objs[36] as ExportUI);
			m_Com_RoleSkill7 = new Com_RoleSkill();
			m_Com_RoleSkill7.InitGeneralObjects(objs[37] as ExportUI);
			m_Com_RoleSkill8 = new Com_RoleSkill();
			m_Com_RoleSkill8.InitGeneralObjects(objs[38] as ExportUI);
			m_Com_RoleSkill9 = new Com_RoleSkill();
			m_Com_RoleSkill9.InitGeneralObjects(objs[39] as ExportUI);
			m_Com_RoleSkill10 = new Com_RoleSkill();
			m_Com_RoleSkill10.InitGeneralObjects(objs[40] as ExportUI);
			m_Com_RoleSkill11 = new Com_RoleSkill();
			m_Com_RoleSkill11.InitGeneralObjects(objs[41] as ExportUI);
			m_Com_RoleSkill12 = new Com_RoleSkill();
			m_Com_RoleSkill12.InitGeneralObjects(objs[42] as ExportUI);
			m_Com_RoleSkill13 = new Com_RoleSkill();
			m_Com_RoleSkill13.InitGeneralObjects(objs[43] as ExportUI);
			m_Com_RoleSkill14 = new Com_RoleSkill();
			m_Com_RoleSkill14.InitGeneralObjects(objs[44] as ExportUI);
			m_Com_RoleSkill15 = new Com_RoleSkill();
			m_Com_RoleSkill15.InitGeneralObjects(objs[45] as ExportUI);
			m_Com_Attack = new Com_RoleSkill();
			m_Com_Attack.InitGeneralObjects(objs[46] as ExportUI);
			m_Com_Defense = new Com_RoleSkill();
			m_Com_Defense.InitGeneralObjects(objs[47] as ExportUI);

	}

	/// <summary>
	/// Releases references in the same order that InitGeneralObjects binds them. Each nested
	/// component is cleared before its field is set to null. This must only run after
	/// InitGeneralObjects has created them; otherwise the first nested call throws
	/// NullReferenceException.
	/// </summary>
	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Bg = null;
		m_Btn_Close = null;
		m_Txt_Title = null;
		m_Obj_TabList = null;
		m_Tog_Tab_1 = null;
		m_Tog_Tab_2 = null;
		m_Tog_Tab_3 = null;
		m_Tog_Tab_4 = null;
		m_Tog_Tab_5 = null;
		m_Com_Mulit.ClearGeneralObjects();
		m_Com_Mulit = null;
		m_Obj_Default = null;
		m_Com_PlayerSwitch.ClearGeneralObjects();
		m_Com_PlayerSwitch = null;
		m_Com_PlayerAutoSkill1.ClearGeneralObjects();
		m_Com_PlayerAutoSkill1 = null;
		m_Com_PlayerAutoSkill2.ClearGeneralObjects();
		m_Com_PlayerAutoSkill2 = null;
		m_Com_PlayerAutoSkill3.ClearGeneralObjects();
		m_Com_PlayerAutoSkill3 = null;
		m_Com_PlayerAutoSkill4.ClearGeneralObjects();
		m_Com_PlayerAutoSkill4 = null;
		m_Com_PetSwitch.ClearGeneralObjects();
		m_Com_PetSwitch = null;
		m_Obj_PetSetting = null;
		m_Com_PetAutoSkill1.ClearGeneralObjects();
		m_Com_PetAutoSkill1 = null;
		m_Com_PetAutoSkill2.ClearGeneralObjects();
		m_Com_PetAutoSkill2 = null;
		m_Com_PetAutoSkill3.ClearGeneralObjects();
		m_Com_PetAutoSkill3 = null;
		m_Com_PetAutoSkill4.ClearGeneralObjects();
		m_Com_PetAutoSkill4 = null;
		m_Obj_NoPet = null;
		m_Com_PetHead1.ClearGeneralObjects();
		m_Com_PetHead1 = null;
		m_Com_PetHead2.ClearGeneralObjects();
		m_Com_PetHead2 = null;
		m_Com_PetHead3.ClearGeneralObjects();
		m_Com_PetHead3 = null;
		m_Com_PetHead4.ClearGeneralObjects();
		m_Com_PetHead4 = null;
		m_Com_PetHead5.ClearGeneralObjects();
		m_Com_PetHead5 = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
		m_Obj_ChoseSkill = null;
		m_Txt_SkillTitle = null;
		m_Com_RoleSkill1.ClearGeneralObjects();
		m_Com_RoleSkill1 = null;
		m_Com_RoleSkill2.ClearGeneralObjects();
		m_Com_RoleSkill2 = null;
		m_Com_RoleSkill3.ClearGeneralObjects();
		m_Com_RoleSkill3 = null;
		m_Com_RoleSkill4.ClearGeneralObjects();
		m_Com_RoleSkill4 = null;
		m_Com_RoleSkill5.ClearGeneralObjects();
		m_Com_RoleSkill5 = null;
		m_Com_RoleSkill6.ClearGeneralObjects();
		m_Com_RoleSkill6 = null;
		m_Com_RoleSkill7.ClearGeneralObjects();
		m_Com_RoleSkill7 = null;
		m_Com_RoleSkill8.ClearGeneralObjects();
		m_Com_RoleSkill8 = null;
		m_Com_RoleSkill9.ClearGeneralObjects();
		m_Com_RoleSkill9 = null;
		m_Com_RoleSkill10.ClearGeneralObjects();
		m_Com_RoleSkill10 = null;
		m_Com_RoleSkill11.ClearGeneralObjects();
		m_Com_RoleSkill11 = null;
		m_Com_RoleSkill12.ClearGeneralObjects();
		m_Com_RoleSkill12 = null;
		m_Com_RoleSkill13.ClearGeneralObjects();
		m_Com_RoleSkill13 = null;
		m_Com_RoleSkill14.ClearGeneralObjects();
		m_Com_RoleSkill14 = null;
		m_Com_RoleSkill15.ClearGeneralObjects();
		m_Com_RoleSkill15 = null;
		m_Com_Attack.ClearGeneralObjects();
		m_Com_Attack = null;
		m_Com_Defense.ClearGeneralObjects();
		m_Com_Defense = null;
	}
    #endregion

    /// <summary>
    /// Uid of the character whose settings are shown. OnChangeUid replaces it, and OnDestroy resets
    /// it to an empty string.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// These arrays are built in OnShow so widgets can be addressed by position. Player or pet slot
    /// widget i edits the record under key i, pet head i shows entry i of the pet list, and skill
    /// entry i shows the learned skill at list position i.
    /// </summary>
    private Com_AutoSkillSetItem[] m_PlayerItem;
    private Com_AutoSkillSetItem[] m_PetItem;
    private Com_AutoSkillPetHead[] m_PetHead;
    private Com_RoleSkill[] m_SkillList;
    /// <summary>
    /// Keys are slot indexes 0 to 3, and each record's Priority equals its key. AddMagicSkill,
    /// ChangeMagic, AddTechSkill and ChangeTech all keep that pairing when they write.
    /// </summary>
    private Dictionary<int, Proto_AutoSkillInfo> m_PlayerSettingData; //当前面板设置角色自动技能信息
    /// <summary>
    /// Set true at the start of OnShow and false at its end. OnChangeUid therefore takes the
    /// direct-load branch only for a call made while OnShow is still running.
    /// </summary>
    private bool isOpen = false;//面板是否已经打开

    private MEventHandle m_Event;
    
    /// <summary>
    /// Position of the highlighted pet in m_PetHead and the pet list, or -1 when none is
    /// highlighted. RefreshPetSetting and the pet branch of OnClickSetting index the pet list with
    /// it, so they need a selection first.
    /// </summary>
    private int selectPetIndex = -1;
    /// <summary>
    /// Runs each time the panel is shown. It builds the widget arrays, wires close buttons, pet
    /// heads and switches, then hands OnChangeUid to the selector; from then on, uid changes reach
    /// the panel only through that callback.
    /// </summary>
    protected override void OnShow()
    {
        isOpen = true;
        m_PlayerItem = new Com_AutoSkillSetItem[]{m_Com_PlayerAutoSkill1, m_Com_PlayerAutoSkill2, m_Com_PlayerAutoSkill3, m_Com_PlayerAutoSkill4};
        m_PetItem = new Com_AutoSkillSetItem[]{m_Com_PetAutoSkill1, m_Com_PetAutoSkill2, m_Com_PetAutoSkill3, m_Com_PetAutoSkill4};
        m_PetHead = new Com_AutoSkillPetHead[]{m_Com_PetHead1, m_Com_PetHead2, m_Com_PetHead3, m_Com_PetHead4, m_Com_PetHead5};
        m_SkillList = new Com_RoleSkill[]{m_Com_RoleSkill1, m_Com_RoleSkill2, m_Com_RoleSkill3, m_Com_RoleSkill4, m_Com_RoleSkill5, m_Com_RoleSkill6, 
        m_Com_RoleSkill7, m_Com_RoleSkill8, m_Com_RoleSkill9, m_Com_RoleSkill10, m_Com_RoleSkill11, m_Com_RoleSkill12, m_Com_RoleSkill13,
        m_Com_RoleSkill14, m_Com_RoleSkill15};
        
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);

        // The handle is kept so that OnDestroy can remove this listener. Without that, AutoSkillDataChange
        // events would reach a destroyed panel.
        m_Event = Manager<BattleAutoSkillManager>.Instance.OnEvent.Add(OnEvent);

        // Each head's click handler moves the highlight from the previous selection to this head,
        // then redraws the pet slots. 'index' copies i so that each closure keeps its own position
        // rather than the loop's final value of 5.
        for (int i = 0; i < m_PetHead.Length; i++)
        {
            int index = i;
            m_PetHead[i].m_Com_PetHead.Button.onClick.AddListener(() =>
            {
                if (selectPetIndex != -1)
                {
                    m_PetHead[selectPetIndex].m_Com_PetHead.m_Img_Select.gameObject.SetActive(false);
                }
                selectPetIndex = index;
                m_PetHead[selectPetIndex].m_Com_PetHead.m_Img_Select.gameObject.SetActive(true);
                RefreshPetSetting();
            });
        }
        
        m_Com_PlayerSwitch.SetAction(OnClickPlayerSwitch);
        m_Com_PetSwitch.SetAction(OnClickPetSwitch);
        // Init receives OnChangeUid as the callback through which the selector reports the chosen
        // uid.
        m_Com_Mulit.Init(OnChangeUid,"",true);
        // NeedUpdate is set here and cleared in OnDestroy, bracketing the span in which the Update
        // override below reads the popup widget.
        NeedUpdate = true;
        isOpen = false;
    }

    

    /// <summary>
    /// Order matters here. The listener is removed first, then settings for the current uid are
    /// sent while m_Uid still holds it, and only after that are the send flag and the uid cleared.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<BattleAutoSkillManager>.Instance.OnEvent.Remove(m_Event);
        Manager<BattleAutoSkillManager>.Instance.SendAllSetting(m_Uid);
        Manager<BattleAutoSkillManager>.Instance.needSendData = false;
        m_Uid = "";
        selectPetIndex = -1;
        NeedUpdate = false;
        m_PlayerSettingData = null;
    }

    #region Function

    /// <summary>
    /// Called with the newly chosen uid. SendAllSetting runs with the previous m_Uid first, so
    /// edits made for the outgoing character are handed over before the switch. On the very first
    /// call, m_Uid has not been assigned yet.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        Manager<BattleAutoSkillManager>.Instance.SendAllSetting(m_Uid);
        m_Uid = uid;
        
        m_Currency.SetUid(m_Uid);
        // Direct path: load the record dictionary, passing the uid as both owner and target, then
        // draw the character section and the pet section.
        if (isOpen)
        {
            m_PlayerSettingData = Manager<BattleAutoSkillManager>.Instance.GetOriginalAutoSkillByUid(m_Uid, m_Uid);
            RefreshPlayerSetting();
            ShowPlayerPet();
        }
        else //打开panel
        {
            
            // Outside OnShow, a character without the month card cannot be configured. The prompt
            // is shown with Close passed as its callback, the selector returns to its previous
            // choice, and the method returns without asking the manager to open the settings.
            bool monthCardOpened = PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardOpen;//是否开通月卡
            if (!monthCardOpened)
            {
                string content = "该角色尚未开通月卡功能，无法使用高级自动战斗";
                Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, content,Close);
                m_Com_Mulit.ReturnLastSelect();
                return;
            }
            // With the card active, loading is left to the manager for this uid and nothing is
            // drawn here; OnEvent redraws both sections when the manager raises
            // AutoSkillDataChange.
            Manager<BattleAutoSkillManager>.Instance.OpenAutoSkillSettingPanel(m_Uid);
        }
    }
    
    //人物自动技能刷新
    private void RefreshPlayerSetting()
    {
        // Each record's SkillIndex is used as a position in this list, so it must be a valid index
        // into the character's magic list.
        var playerMagics = PlayerDataHolder.GetMagicDatasFromUid(m_Uid);//角色所有法术
        //先显示主动技能槽
        for (int i = 0; i < m_PlayerItem.Length; i++)
        {
            int index = i;
            if (m_PlayerSettingData.ContainsKey(index))
            {
                if (m_PlayerSettingData[index].SkillId == 73)//攻击
                {
                    m_PlayerItem[i].ShowPlayerAttack(m_PlayerSettingData[index]);
                }
                else if (m_PlayerSettingData[index].SkillId == 74)//防御
                {
                    m_PlayerItem[i].ShowPlayerDef(m_PlayerSettingData[index]);
                }
                else
                {
                    int mIndex = m_PlayerSettingData[index].SkillIndex;
                    m_PlayerItem[i].SetPlayerData(m_PlayerSettingData[index],playerMagics[mIndex]);
                }
            }
            else
            {
                m_PlayerItem[i].SetEmpty(0);
            }
            // The callback is rebound on every refresh and carries the slot index, which
            // OnClickSetting uses as the target key for the popup's edits.
            m_PlayerItem[i].SetCallback(OnClickSetting,index);
        }

        // Switch type 0 is the character's switch; the pet switch uses type 1.
        m_Com_PlayerSwitch.Value = Manager<BattleAutoSkillManager>.Instance.GetAutoSkillSwitch(m_Uid, 0);
    }

    //显示人物宠物，并默认选择第一个宠物的自动技能设置
    private void ShowPlayerPet()
    {
        // Pet i is drawn on head widget i, so the list must hold no more entries than the five
        // heads. Only pets with useFlag 1 are shown; null entries and other flags hide their head.
        var petDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        int firstPetIndex = -1;
        for (int i = 0; i < petDatas.Count; i++)
        {
            PetData petData = petDatas[i];
            if (petData != null && petData.useFlag == 1)
            {
                m_PetHead[i].collector.gameObject.SetActive(true);
                if (firstPetIndex == -1)
                {
                    firstPetIndex = i;
                }
                m_PetHead[i].m_Com_PetHead.SetData(petData.data);

                m_PetHead[i].m_Img_Healthy.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(petData.data.Injury));
                // Only the low four bits of DepartureBattleStatus choose the state badge. 0 hides
                // it, and 1 to 3 load the standby, battle and follow sprites; other nonzero values
                // show the badge without loading a sprite. Example: 0x12 & 0xF is 2, which gives
                // the battle sprite.
                var departure = (petData.data.DepartureBattleStatus & 0xF);
                m_PetHead[i].m_Img_State.gameObject.SetActive(departure > 0);
                if (departure == 1) // 待机
                {
                    m_PetHead[i].m_Img_State.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_dai.png");
                }
                else if (departure == 2)// 参战
                {
                    m_PetHead[i].m_Img_State.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_zhan.png");
                }
                else if (departure == 3)// 跟随
                {
                    m_PetHead[i].m_Img_State.LoadSpriteFromProject("assets/res/art/ui/atlastex/PetResource/lb_gen.png");
                }
            }
            else
            {
                m_PetHead[i].collector.gameObject.SetActive(false);
            }
        }

        // Invoking the first shown pet's button reuses the click handler from OnShow. That handler
        // moves the highlight, sets selectPetIndex and redraws the pet slots. When no pet is
        // usable, the pet slot area is hidden and the no-pet notice is shown.
        if (firstPetIndex != -1)
        {
            m_Obj_NoPet.SetActive(false);
            m_Obj_PetSetting.SetActive(true);
            m_PetHead[firstPetIndex].m_Com_PetHead.Button.onClick.Invoke();
        }
        else
        {
            m_Obj_NoPet.SetActive(true);
            m_Obj_PetSetting.SetActive(false);
        }
    }

    //宠物自动技能刷新
    private void RefreshPetSetting()
    {
        // Needs selectPetIndex to name a valid pet. Records are read using the character's uid as
        // owner and the pet's Uuid as target.
        var petDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        var petData = petDatas[selectPetIndex];
        var petAutoInfoDict =Manager<BattleAutoSkillManager>.Instance.GetOriginalAutoSkillByUid(m_Uid, petData.data.Uuid);
        for (int i = 0; i < m_PetItem.Length; i++)
        {
            int index = i;
            if (petAutoInfoDict.ContainsKey(index))
            {
                // SkillIndex is used as a position in the pet's PetSkills list, mirroring how the
                // character path uses it with the magic list.
                int techIndex = petAutoInfoDict[index].SkillIndex;
                var techData = petData.data.PetSkills[techIndex];
                m_PetItem[i].SetPetData(petAutoInfoDict[index],techData);
            }
            else
            {
                // Type 1 draws the empty slot as a pet slot.
                m_PetItem[i].SetEmpty(1);
            }
            m_PetItem[i].SetCallback(OnClickSetting,index);
        }

        m_Com_PetSwitch.Value = Manager<BattleAutoSkillManager>.Instance.GetAutoSkillSwitch(m_Uid, 1);
    }


    //展开技能选择按钮
    /// <param name="type">0人物1宠物</param>
    
    /// <param name="index">此技能选择需要保存到的位置</param>
    private void OnClickSetting(int type, int index)
    {
        // Skill ids are looked up with the indexer, so a learned skill whose id is missing from
        // the skill table throws KeyNotFoundException.
        var skillCfgDic = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig().DataMap;
        if (type == 0)//人物技能
        {
            // The popup is placed at x 271 for character slots and at x -271 for pet slots, with
            // the same y.
            m_Obj_ChoseSkill.GetComponent<RectTransform>().anchoredPosition = new Vector2(271, -30);
            var magics = PlayerDataHolder.GetMagicDatasFromUid(m_Uid);
            // List entry i shows learned magic i only when that magic is in use and its
            // AutoSkillType is not 0. Other entries are hidden. With fifteen entries, magics past
            // position 14 are never listed.
            for (int i = 0; i < m_SkillList.Length; i++)
            {
                bool useFlag = false;
                if (i < magics.Count)
                {
                    var magic = magics[i];
                    if (magic != null && magic.useFlag == 1 && skillCfgDic[magic.skillId].AutoSkillType != 0)
                    {
                        //法术
                        int skillItemIndex = i;
                        // A highlighted entry is already in some slot, so clicking it goes to
                        // ChangeMagic to remove, move or swap it. Otherwise AddMagicSkill writes
                        // it into the slot that opened the popup, captured here as 'index'.
                        m_SkillList[skillItemIndex].m_Com_Skill.SetMagicData(magic,null, (obj) =>
                        {

                            if (m_SkillList[skillItemIndex].m_Obj_Select.activeSelf)
                            {
                                ChangeMagic(magic.skillId, index);
                            }
                            else
                            {
                                AddMagicSkill(magic,index);
                            }
                        });
                        m_SkillList[skillItemIndex].m_Txt_SkillName.text = magic.name;
                        // The highlight means this skill id appears in any slot of the character's
                        // dictionary, not only in the clicked slot.
                        m_SkillList[skillItemIndex].m_Obj_Select.SetActive(FindSkillRecord(m_PlayerSettingData,magic.skillId)); 

                        useFlag = true;
                    }
                }
        
                m_SkillList[i].collector.gameObject.SetActive(useFlag);
            }
            //添加攻击->取消
            m_Com_Attack.collector.gameObject.SetActive(true);
            var attack = Manager<BattleAutoSkillManager>.Instance.NewAttckData();
            m_Com_Attack.m_Obj_Select.SetActive(FindSkillRecord(m_PlayerSettingData,attack.SkillId));
            m_Com_Attack.m_Com_Skill.SetData(attack, (obj =>
                {
                    if (m_Com_Attack.m_Obj_Select.activeSelf)
                    {
                        ChangeTech(attack.SkillId, false,index,m_PlayerSettingData);
                    }
                    else
                    {
                        AddTechSkill(attack, index,m_PlayerSettingData,false);
                    }
                }));
            m_Com_Attack.m_Txt_SkillName.text = attack.Name;
            //添加防御->取消
            m_Com_Defense.collector.gameObject.SetActive(true);
            var defense = Manager<BattleAutoSkillManager>.Instance.NewDefenseData();
            m_Com_Defense.m_Obj_Select.SetActive(FindSkillRecord(m_PlayerSettingData,defense.SkillId));
            m_Com_Defense.m_Com_Skill.SetData(defense, (obj =>
            {
                if (m_Com_Defense.m_Obj_Select.activeSelf)
                {
                    ChangeTech(defense.SkillId, false,index,m_PlayerSettingData);
                }
                else
                {
                    AddTechSkill(defense, index, m_PlayerSettingData,false);
                }
            }));
            m_Com_Defense.m_Txt_SkillName.text = defense.Name;
            m_Txt_SkillTitle.text = "角色已学习技能";
        }
        else//宠物技能
        {
            m_Obj_ChoseSkill.GetComponent<RectTransform>().anchoredPosition = new Vector2(-271, -30);
            var petDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
            var petData = petDatas[selectPetIndex];
            var techData = petData.data.PetSkills;
            // The closures below edit this dictionary in place and pass it to AddTechSkill and
            // ChangeTech.
            var petAutoInfoDict =Manager<BattleAutoSkillManager>.Instance.GetOriginalAutoSkillByUid(m_Uid, petData.data.Uuid);
            for (int i = 0; i < m_SkillList.Length; i++)
            {
                bool useFlag = false;
                if (i < techData.Count)
                {
                    var tech = techData[i];
                    if (tech != null && tech.Use && skillCfgDic[tech.SkillId].AutoSkillType != 0)
                    {
                        //宠物技能
                        int skillItemIndex = i;
                        m_SkillList[skillItemIndex].m_Com_Skill.SetData(tech, (obj) =>
                        {
                            if (m_SkillList[skillItemIndex].m_Obj_Select.activeSelf)
                            {
                                // Pet records are matched by TechId, which AddTechSkill stores in
                                // SkillId when isPet is true, so lookup and storage use the same
                                // id.
                                ChangeTech(tech.TechId, true,index,petAutoInfoDict);
                            }
                            else
                            {
                                AddTechSkill(tech, index,petAutoInfoDict);
                            }
                        });
                        m_SkillList[skillItemIndex].m_Txt_SkillName.text = tech.Name;
                        m_SkillList[skillItemIndex].m_Obj_Select.SetActive(FindSkillRecord(petAutoInfoDict,tech.TechId));

                        useFlag = true;
                    }
                }
                
                m_SkillList[i].collector.gameObject.SetActive(useFlag);
            }
            
            // The pet list has no attack or defence entries, so both are hidden when the popup
            // serves a pet slot.
            m_Com_Attack.collector.gameObject.SetActive(false);
            m_Com_Defense.collector.gameObject.SetActive(false);
            m_Txt_SkillTitle.text = "宠物已学习技能";
        }

        m_Obj_ChoseSkill.SetActive(true);
    }
    
    //选择法术技能
    private void AddMagicSkill(MagicData magic,int index)
    {
        // Writes the magic into slot 'index'. An existing record there is overwritten in place;
        // otherwise a new record is added under that key. Either way, Priority is set to the key.
        Proto_AutoSkillInfo skillInfo;
        if (m_PlayerSettingData.ContainsKey(index))//已经设置了
        {
            skillInfo = m_PlayerSettingData[index];
            skillInfo.Priority = index;
        }
        else
        {
            skillInfo = new Proto_AutoSkillInfo();
            skillInfo.Priority = index;
            m_PlayerSettingData.Add(index, skillInfo);
        }
        skillInfo.SkillId = magic.skillId;
        // UseLevel is the level of the last tech in the leading run of entries that are non-null,
        // in use and flagged, because the loop stops at the first entry that fails. Example:
        // levels 1, 2 and 3 with the third unflagged give 2. If the first entry fails, the level
        // stays 0.
        int useLevel = 0;
        for (int i = 0; i < magic.techs.Length; i++)
        {
            var tech = magic.techs[i];
            if (tech == null || !tech.Use || !tech.Flg)
            {
                break;    
            }
            useLevel = tech.Level;
        }
        skillInfo.UseLevel = useLevel;
        skillInfo.UseCondition1 = GetInitConditionBySkillId(magic.skillId);
        // SkillIndex stores the magic's own index; RefreshPlayerSetting later uses it to fetch the
        // magic from the list again.
        skillInfo.SkillIndex = magic.index;
        RefreshPlayerSetting();
        m_Obj_ChoseSkill.SetActive(false);
        // needSendData marks unsent edits. OnDestroy clears it after its final SendAllSetting.
        Manager<BattleAutoSkillManager>.Instance.needSendData = true;
    }
    
    //替换法术技能
    private void ChangeMagic(int skillId, int priority)
    {
        // Finds the record already holding this skill. Only one is expected, because the popup
        // routes a skill to the add path only while it is not yet highlighted.
        Proto_AutoSkillInfo autoSkillInfo = null;//原优先度 = 优先度设置
        foreach (var kv in m_PlayerSettingData)
        {
            if (kv.Value.SkillId == skillId)
            {
                autoSkillInfo = kv.Value;
                break;
            }
        }
        // There are three cases for found record A at slot p and target slot q. If p equals q, A
        // is removed and the slot is cleared. If q is empty, A moves there. If q is occupied, the
        // two swap. Example: A at 0 and B at 2 with q = 2 give B.Priority 0, key 0 to B,
        // A.Priority 2 and key 2 to A.
        if (autoSkillInfo != null)
        {
            if (autoSkillInfo.Priority==priority)
            {
                m_PlayerSettingData.Remove(priority);
            }
            else if (!m_PlayerSettingData.ContainsKey(priority))//设置 的项为空
            {
                m_PlayerSettingData.Remove(autoSkillInfo.Priority);
                autoSkillInfo.Priority = priority;
                m_PlayerSettingData[priority] = autoSkillInfo;
            }
            else//设置 的项有已经设置的
            {
                // B must be written to A's old key before A.Priority is overwritten, because that
                // old value is read as the key.
                m_PlayerSettingData[priority].Priority = autoSkillInfo.Priority;
                m_PlayerSettingData[autoSkillInfo.Priority] = m_PlayerSettingData[priority];
                autoSkillInfo.Priority = priority;
                m_PlayerSettingData[priority] = autoSkillInfo;
            }
            
            RefreshPlayerSetting();
            Manager<BattleAutoSkillManager>.Instance.needSendData = true;
        }
        // The popup closes even when no record matched; in that case the data and the send flag
        // stay unchanged.
        m_Obj_ChoseSkill.SetActive(false);
    }

    //选择技能
    private void AddTechSkill(Proto_TechData tech,int index, Dictionary<int,Proto_AutoSkillInfo> autoInfoDict,bool isPet = true)
    {
        // Follows the same slot-writing rules as AddMagicSkill, for pet techs and for the
        // character's attack and defence entries. isPet selects whether TechId or SkillId is
        // stored and which section is redrawn. UseLevel comes straight from tech.Level, and the
        // initial condition is looked up by SkillId in both cases.
        Proto_AutoSkillInfo skillInfo;
        if (autoInfoDict.ContainsKey(index))//已经设置了
        {
            skillInfo = autoInfoDict[index];
            skillInfo.Priority = index;
        }
        else
        {
            skillInfo = new Proto_AutoSkillInfo();
            skillInfo.Priority = index;
            autoInfoDict.Add(index, skillInfo);
        }
        skillInfo.SkillId = isPet? tech.TechId :tech.SkillId;
        skillInfo.UseLevel = tech.Level;
        skillInfo.UseCondition1 = GetInitConditionBySkillId(tech.SkillId);
        skillInfo.SkillIndex = tech.Index;
        if (isPet)
        {
            RefreshPetSetting();
        }
        else
        {
            RefreshPlayerSetting();
        }
        m_Obj_ChoseSkill.SetActive(false);
        Manager<BattleAutoSkillManager>.Instance.needSendData = true;
    }
    
    //替换技能
    private void ChangeTech(int techId,bool isPet,int priority, Dictionary<int,Proto_AutoSkillInfo> autoInfoDict)
    {
        // Uses the same remove, move or swap logic as ChangeMagic on whichever dictionary the
        // caller passes. techId must be in the id form stored there: TechId for pets, SkillId
        // otherwise.
        Proto_AutoSkillInfo autoSkillInfo = null; 
        foreach (var kv in autoInfoDict)
        {
            if (kv.Value.SkillId == techId)
            {
                autoSkillInfo = kv.Value;
                break;
            }
        }
        if (autoSkillInfo != null)
        { 
            if (autoSkillInfo.Priority == priority)
            {
                autoInfoDict.Remove(priority);
            }
            else if (!autoInfoDict.ContainsKey(priority))//设置 的项为空
            {
                autoInfoDict.Remove(autoSkillInfo.Priority);
                autoSkillInfo.Priority = priority;
                autoInfoDict[priority] = autoSkillInfo;
            }
            else//设置 的项有已经设置的
            {
                autoInfoDict[priority].Priority = autoSkillInfo.Priority;
                autoInfoDict[autoSkillInfo.Priority] = autoInfoDict[priority];
                autoSkillInfo.Priority = priority;
                autoInfoDict[priority] = autoSkillInfo;
            }
            if (isPet)
            {
                RefreshPetSetting();
            }
            else
            {
                RefreshPlayerSetting();
            }
            Manager<BattleAutoSkillManager>.Instance.needSendData = true;
        }
        m_Obj_ChoseSkill.SetActive(false);
    }

    #endregion
    
    protected override void Update()
    {
        // A left press outside the popup's rectangle, tested in the UI camera's screen space,
        // closes the popup. Presses inside are left to the entries' own handlers.
        if (m_Obj_ChoseSkill.activeSelf && Input.GetMouseButtonDown(0))
        {
            if (!RectTransformUtility.RectangleContainsScreenPoint(m_Obj_ChoseSkill.GetComponent<RectTransform>(),
                Input.mousePosition,UIManager.UICamera))
            {
                m_Obj_ChoseSkill.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns the starting UseCondition1 for a skill, chosen by its AutoSkillType. Types 2 or 3
    /// give 8; types 4 to 10 and 14 give 100; every other type gives 0. Example: a type 5 skill
    /// starts at 100.
    /// </summary>
    private int GetInitConditionBySkillId(int skillId)
    {
        int type = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig().Get(skillId).AutoSkillType;
        int value = 0;
        switch (type)
        {
            case 2:
            case 3:
                value = 8;
                break;
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 14:
                value = 100;
                break;
            
        }

        return value;
    }

    /// <summary>
    /// On AutoSkillDataChange (the server's data came while the page is open), the data is reloaded from the
    /// manager and both sections are redrawn, which resets the pet selection to the first active pet.
    /// </summary>
    private void OnEvent(AutoSkillEvent type, object obj)
    {
        // Every other event type is ignored.
        if (type == AutoSkillEvent.AutoSkillDataChange)
        {
            m_PlayerSettingData = Manager<BattleAutoSkillManager>.Instance.GetOriginalAutoSkillByUid(m_Uid, m_Uid);
            RefreshPlayerSetting();
            ShowPlayerPet();
        }
    }

    /// <summary>
    /// Linear scan over the records that matches on SkillId only. OnClickSetting uses it to decide
    /// whether a popup entry is highlighted.
    /// </summary>
    private bool FindSkillRecord(Dictionary<int,Proto_AutoSkillInfo> autoDict, int skillId) // 队列里是否已有对应技能
    {
        foreach (var info in autoDict.Values)
        {
            if (info.SkillId == skillId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The float value is truncated to int before it reaches the manager, so 1.0 becomes 1 and 0.9
    /// becomes 0. Type 0 is the character switch, and OnClickPetSwitch sends type 1 with the same
    /// truncation.
    /// </summary>
    private void OnClickPlayerSwitch(float value)
    {
        Manager<BattleAutoSkillManager>.Instance.SetAutoSkillSwitch(m_Uid, 0, (int)value);
    }
    private void OnClickPetSwitch(float value)
    {
        Manager<BattleAutoSkillManager>.Instance.SetAutoSkillSwitch(m_Uid, 1, (int)value);
    }
}
