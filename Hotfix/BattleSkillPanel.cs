/*
 * Drives the battle skill-selection panel, which is built from three sub-components: a player
 * picker, a skill list and a player-tech list. Open stores a request (uid, operation type, result
 * callback, current skill and hide callback), then either shows the panel or, if it is already
 * shown, refreshes it. A choice flows from the picker's OnMulitCallback into the skill list's
 * OnSkillCallback and, for MagicData, on to OnPlayerTechCallback; each hands the chosen
 * Proto_TechData to the stored callback. Every close is deferred: MyClose arms a timer, and
 * OnTimeCallback later closes the panel, running the hide callback first when the close came from
 * a click outside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Hotfix.Core;
using Proto;
using Moli;

/// <summary>
/// 战斗技能界面
/// </summary>
public class BattleSkillPanel : UIPanel, IUIGeneral
{
    #region 模板方法
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/battleskillpanel.prefab";
    public string GetResPath()
    {
        return RESPATH;
    }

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
        UnityEngine.Object[] objs = collector.ReferenceMap;
        // The indexes must match the order of the prefab's ReferenceCollector: 0 is the main
        // transform and 1 to 3 are the exported sub-components.
        this.m_Tran_Main = objs[0] as RectTransform;
        this.m_Com_BattleMulit = new Com_BattleMulit();
        this.m_Com_BattleMulit.InitGeneralObjects(objs[1] as ExportUI);
        this.m_Com_BattleSkill = new Com_BattleSkill();
        this.m_Com_BattleSkill.InitGeneralObjects(objs[2] as ExportUI);
        this.m_Com_BattlePlayerTech = new Com_BattlePlayerTech();
        this.m_Com_BattlePlayerTech.InitGeneralObjects(objs[3] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Tran_Main = null;
        // This assumes InitGeneralObjects has run; if the sub-components were never created, these
        // calls throw.
        this.m_Com_BattleMulit.ClearGeneralObjects();
        this.m_Com_BattleMulit = null;
        this.m_Com_BattleSkill.ClearGeneralObjects();
        this.m_Com_BattleSkill = null;
        this.m_Com_BattlePlayerTech.ClearGeneralObjects();
        this.m_Com_BattlePlayerTech = null;
    }
    #endregion

    #region 成员变量
    public ReferenceCollector collector;
    public RectTransform m_Tran_Main;
    public Com_BattleMulit m_Com_BattleMulit;
    public Com_BattleSkill m_Com_BattleSkill;
    public Com_BattlePlayerTech m_Com_BattlePlayerTech;

    /// <summary>
    /// 如果为true，则关闭界面前执行隐藏回调
    /// </summary>
    private bool m_HideCallbackFlag;
    private Action<Proto_TechData> m_Callback;
    private Action m_HideCallback;
    private string m_Uid;
    private BATTLE_SKILL_OPERATION m_Type;
    private Proto_TechData m_Info;
    private MEventHandle m_Event;
    /// <summary>
    /// 是否为第1次打开界面
    /// </summary>
    private bool m_FirstFlag = false;
    private RectTransform[] m_RectTransforms;
    private int m_TimeId;
    public bool IsHideFlag;
    #endregion

    public BattleSkillPanel() : base(EUILayer.Component)
    {
    }

    #region 界面打开关闭
    /// <param name="_callback">技能选择完成回调</param>
    public void Open(string uid, BATTLE_SKILL_OPERATION type, Action<Proto_TechData> _callback, Proto_TechData info, Action _hidecallback)
    {
        this.m_HideCallback = _hidecallback;
        this.m_Callback = _callback;
        this.m_Uid = uid;
        this.m_Type = type;
        this.m_Info = info;
        // Resetting this lets the picker's first callback after Open keep the caller's m_Info
        // instead of reloading the saved auto config.
        this.m_FirstFlag = false;
        this.IsHideFlag = false;
        // When the panel is already shown, only RefreshUI is needed to apply the new request;
        // otherwise OnShow refreshes it once the panel opens.
        if (this.eUIState == EUIState.YES)
        {
            this.RefreshUI();
        }
        else
        {
            base.Open();
        }
    }

    protected override void OnShow()
    {
        this.m_TimeId = 0;
        this.m_HideCallbackFlag = false;
        // These are the three areas that Update treats as clicks inside the panel.
        this.m_RectTransforms = new RectTransform[3];
        this.m_RectTransforms[0] = this.m_Com_BattleMulit.collector.GetComponent<RectTransform>();
        this.m_RectTransforms[1] = this.m_Com_BattlePlayerTech.collector.GetComponent<RectTransform>();
        this.m_RectTransforms[2] = this.m_Com_BattleSkill.collector.GetComponent<RectTransform>();
        this.TrustEventHandle(EventCenter.Instance.ScreenEffect.Add(this.OnScreenEffectEvent));
        this.TrustEventHandle(Manager<BattleManager>.Instance.OnEvent.Add(this.OnEvent));
        RefreshUI();
        this.NeedUpdate = true;

        if (AppManager.NeedsMainUIScale())
        {
            this.m_Tran_Main.localScale = AppManager.ScaleUI;
        }
    }

    protected override void OnDestroy()
    {
        this.m_HideCallback = null;
        this.m_Uid = "";
        this.m_Callback = null;
        this.m_Info = null;

        Manager<BattleManager>.Instance.OnEvent.Remove(this.m_Event);
        this.m_Event = null;

        // A pending delayed close is killed here so that OnTimeCallback cannot fire after the
        // panel is destroyed.
        if (this.m_TimeId != 0)
        {
            Timer.KillInvoke(this.m_TimeId);
            this.m_TimeId = 0;
        }
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SELECT_SKILL_CLOSE, null);
    }
    #endregion

    #region 界面事件
    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        // Only manual PLAYER and PET selection closes when the battle runs; the auto modes stay
        // open.
        if (type == BATTLE_TYPE_EVENT.BATTLE_RUN)
        {
            //战斗开始后，就要关闭界面
            if (this.m_Type == BATTLE_SKILL_OPERATION.PLAYER || this.m_Type == BATTLE_SKILL_OPERATION.PET)
            {
                this.MyClose();
            }
        }
    }
    #endregion

    /// <summary>
    /// 屏幕特效回调
    /// </summary>
    private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        //当人物进入战斗背景动画完成后，则关闭UI界面
        if (type == SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT)
        {
            this.MyClose();
        }
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    private void RefreshUI()
    {
        // When flag is true, the multi layout is used. This happens only for AUTO_ONE or AUTO_TWO
        // with a team count above 0; any other case uses the single head and background.
        bool flag = false;
        //自动打怪情况下，如果有多人的情况下，要先选人，再选技能
        if (this.m_Type == BATTLE_SKILL_OPERATION.AUTO_ONE || this.m_Type == BATTLE_SKILL_OPERATION.AUTO_TWO)
        {
            if (Manager<TeamManager>.Instance.GetTeamMulitCount() > 0)
            {
                flag = true;
            }
        }
        this.m_Com_BattleSkill.m_Obj_SingleHead.SetActive(!flag);
        this.m_Com_BattleSkill.m_Obj_Multi.SetActive(flag);
        this.m_Com_BattleSkill.m_Obj_SingleBg.SetActive(!flag);
        this.m_Com_BattlePlayerTech.SetVisible(false);
        // The skill list is not filled here; the picker reports a uid through OnMulitCallback,
        // which fills it.
        this.m_Com_BattleMulit.SetData(this.m_Uid, this.m_Type, this.OnMulitCallback);
    }

    /// <summary>
    /// 技能选择回调
    /// </summary>
    /// <param name="_obj">Proto_TechData 或 MagicData</param>
    private void OnSkillCallback(object _obj)
    {
        //是否有选择人物角色技能的情况，MagicData需要选择角色技能
        int flag = 0;
        // Here flag 0 means a player skill, where MagicData needs a second pick from the tech
        // list, and nonzero means no second pick. The auto modes ask BattleManager with slot 0 or
        // 1, and any other type keeps 0.
        switch (this.m_Type)
        {
            case BATTLE_SKILL_OPERATION.PLAYER:
                flag = 0;
                break;
            case BATTLE_SKILL_OPERATION.PET:
                flag = 1;
                break;
            case BATTLE_SKILL_OPERATION.AUTO_ONE:
                flag = Manager<BattleManager>.Instance.GetAutoSkillType(this.m_Uid, 0);
                break;
            case BATTLE_SKILL_OPERATION.AUTO_TWO:
                flag = Manager<BattleManager>.Instance.GetAutoSkillType(this.m_Uid, 1);
                break;
            default:
                break;
        }

        if (flag == 0)
        {
            // A Proto_TechData is final and goes straight to the callback; MagicData opens the
            // tech list, whose choice comes back through OnPlayerTechCallback.
            if (_obj is Proto_TechData)
            {
                this.m_Callback?.Invoke((Proto_TechData)_obj);
                this.m_Com_BattlePlayerTech.SetVisible(false);
                //自动打怪情况下，这里不需要关闭界面了
                if (this.m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && this.m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
                {
                    this.MyClose();
                }
            }
            else
            {
                this.m_Com_BattlePlayerTech.SetData(this.m_Uid, (MagicData)_obj, this.OnPlayerTechCallback, this.m_Info);
            }
        }
        else
        {
            this.m_Callback?.Invoke((Proto_TechData)_obj);
            // The tech list is hidden one frame later, not at once.
            CommonUtils.DelayFrameDoAction(1, () =>
            {
                this.m_Com_BattlePlayerTech.SetVisible(false);
            });

            //自动打怪情况下，这里不需要关闭界面了
            if (this.m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && this.m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
            {
                this.MyClose();
            }
        }
    }

    /// <summary>
    /// 角色技能回调
    /// </summary>
    private void OnPlayerTechCallback(Proto_TechData info)
    {
        // This is the second step of a MagicData choice. As in the other branches, the auto modes
        // keep the panel open so more slots can be set.
        this.m_Callback?.Invoke(info);

        //自动打怪情况下，这里不需要关闭界面了
        if (this.m_Type != BATTLE_SKILL_OPERATION.AUTO_ONE && this.m_Type != BATTLE_SKILL_OPERATION.AUTO_TWO)
        {
            this.MyClose();
        }
    }

    /// <summary>
    /// 选择玩家Uid回调
    /// </summary>
    private void OnMulitCallback(string uid)
    {
        this.m_Uid = uid;
        this.m_Com_BattlePlayerTech.SetVisible(false);
        // The first call after Open only marks the flag and uses m_Info as given. Later calls mean
        // the user picked another player, so m_Info is reloaded from that player's saved auto
        // config; PLAYER and PET leave it unchanged.
        if (this.m_FirstFlag == false)
        {
            this.m_FirstFlag = true;
        }
        else
        {
            Proto_BattleConfig detail = null;
            switch (this.m_Type)
            {
                case BATTLE_SKILL_OPERATION.AUTO_ONE:
                    detail = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 0, 0);
                    // m_Uid already equals uid here, because it was assigned at the top of this
                    // method.
                    this.m_Info = Manager<BattleManager>.Instance.GetSkill(this.m_Uid, 0, 0, detail);
                    break;
                case BATTLE_SKILL_OPERATION.AUTO_TWO:
                    // For AUTO_TWO, skill type 0 loads the player config, GetAutoConfig(uid, 0, 1,
                    // 0). Any other type loads the config of the player's battle pet,
                    // GetAutoConfig(uid, 1, battlePetID, 0), with the matching GetSkill kind.
                    if (Manager<BattleManager>.Instance.GetAutoSkillType(uid, 1) == 0)
                    {
                        detail = Manager<BattleManager>.Instance.GetAutoConfig(uid, 0, 1, 0);
                        this.m_Info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 0, detail);
                    }
                    else
                    {
                        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
                        detail = Manager<BattleManager>.Instance.GetAutoConfig(uid, 1, player.battlePetID, 0);
                        this.m_Info = Manager<BattleManager>.Instance.GetSkill(uid, 1, 1, detail);
                    }
                    break;
                default:
                    break;
            }
        }
        // The skill list is refreshed on every call, including the first one, with the current uid
        // and m_Info.
        this.m_Com_BattleSkill.SetData(uid, this.m_Type, this.OnSkillCallback, this.m_Info);
    }

    /// <summary>
    /// 计时器回调
    /// </summary>
    private void OnTimeCallback()
    {
        // The id is cleared so that MyClose and OnDestroy do not kill this timer again.
        Timer.KillInvoke(this.m_TimeId);
        this.m_TimeId = 0;
        // Open sets IsHideFlag back to false, so reopening during the delay cancels the pending
        // close without killing the timer.
        if (this.IsHideFlag)
        {
            this.IsHideFlag = false;
            // Only Update sets this flag, so the hide callback runs for clicks outside the panel,
            // not after a skill choice or a battle event.
            if (this.m_HideCallbackFlag)
            {
                this.m_HideCallback?.Invoke();
            }
            this.Close();
        }
    }

    /// <summary>
    /// 延时关闭界面
    /// </summary>
    private void MyClose()
    {
        this.IsHideFlag = true;
        // Each call restarts the delay, so the panel closes GlobalDefine.HideTime after the last
        // call.
        if (this.m_TimeId != 0)
        {
            Timer.KillInvoke(this.m_TimeId);
        }
        this.m_TimeId = Timer.AddTimeInvoke(GlobalDefine.HideTime, this.OnTimeCallback);
    }

    /// <summary>
    /// 监听鼠标点击事件
    /// </summary>
    protected override void Update()
    {
        // A left click that falls inside none of the active sub-panels counts as a dismiss;
        // inactive ones, such as the hidden tech list, are skipped. The hit test uses
        // UIManager.UICamera.
        if (this.gameObject.activeSelf && Input.GetMouseButtonDown(0))
        {
            bool flag = false;
            for (int i = 0; i < this.m_RectTransforms.Length; i++)
            {
                if (this.m_RectTransforms[i].gameObject.activeSelf && RectTransformUtility.RectangleContainsScreenPoint(this.m_RectTransforms[i], Input.mousePosition, UIManager.UICamera))
                {
                    flag = true;
                    break;
                }
            }
            if (flag == false)
            {
                this.m_HideCallbackFlag = true;
                this.MyClose();
            }
        }
    }
}
