using TMPro;
using UnityEngine;

/// <summary>
/// The battle's screen, shown with the "Battle" group while a battle runs: the round, the countdown
/// (Com_BattleCountDown), auto fight (Com_BattleAutoFight), the watcher's leave button (Com_BattleWatch),
/// and the player's and the pet's action menus, shown when the battle asks for them. Each menu button
/// hands its action to the battle through BattleManager.OnEvent; a skill is picked in BattleSkillPanel.
/// </summary>
public class BattlePanel : UIPanel, IUIGeneral
{
    #region 界面组件
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Round;
    public Com_BattleCountDown m_Com_BattleCountDown;
    public Com_BattleAutoFight m_Com_BattleAutoFight;
    public Com_BattleWatch m_Com_BattleWatch;
    public CustomButton m_Btn_Attack;
    public CustomButton m_Btn_Skill;
    public CustomButton m_Btn_Guard;
    public CustomButton m_Btn_Escape;
    public CustomButton m_Btn_Pos;
    public CustomButton m_Btn_Auto;
    public CustomButton m_Btn_PetSkill;

    #endregion
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/battlepanel.prefab";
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
        m_Txt_Round = data[0] as TextMeshProUGUI;
        m_Com_BattleCountDown = new Com_BattleCountDown();
        m_Com_BattleCountDown.InitGeneralObjects(data[1] as ExportUI);
        m_Com_BattleAutoFight = new Com_BattleAutoFight();
        m_Com_BattleAutoFight.InitGeneralObjects(data[2] as ExportUI);
        m_Com_BattleWatch = new Com_BattleWatch();
        m_Com_BattleWatch.InitGeneralObjects(data[3] as ExportUI);
        m_Btn_Attack = data[4] as CustomButton;
        m_Btn_Skill = data[5] as CustomButton;
        m_Btn_Guard = data[6] as CustomButton;
        m_Btn_Escape = data[7] as CustomButton;
        m_Btn_Pos = data[8] as CustomButton;
        m_Btn_Auto = data[9] as CustomButton;
        m_Btn_PetSkill = data[10] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Txt_Round = null;
        m_Com_BattleCountDown.ClearGeneralObjects();
        m_Com_BattleCountDown = null;
        m_Com_BattleAutoFight.ClearGeneralObjects();
        m_Com_BattleAutoFight = null;
        m_Com_BattleWatch.ClearGeneralObjects();
        m_Com_BattleWatch = null;
        m_Btn_Attack = null;
        m_Btn_Skill = null;
        m_Btn_Guard = null;
        m_Btn_Escape = null;
        m_Btn_Pos = null;
        m_Btn_Auto = null;
        m_Btn_PetSkill = null;
    }

    #region 模板方法

    /// <summary>
    /// The battle asks for the menus from its first round on, which may come before the view has loaded: what it
    /// asked is kept, and shown once the view is.
    /// </summary>
    public BattlePanel() : base(EUILayer.Bottom)
    {
        Manager<BattleManager>.Instance.OnEvent.Add(OnEvent);
    }

    protected override void OnShow()
    {
        refresh();
        m_Com_BattleAutoFight.SetVisible(Manager<BattleManager>.Instance.IsAutoBattle);
        m_Btn_Attack.onClick.AddListener(() => dispatch(BATTLE_TYPE_EVENT.PLAYER_ATTACK_OPERATION, null));
        m_Btn_Skill.onClick.AddListener(() => openSkills(BATTLE_SKILL_OPERATION.PLAYER, BATTLE_TYPE_EVENT.PLAYER_TECH_OPERATION));
        m_Btn_Guard.onClick.AddListener(() => dispatch(BATTLE_TYPE_EVENT.PLAYER_GUARD_OPERATION, null));
        m_Btn_Escape.onClick.AddListener(() => dispatch(BATTLE_TYPE_EVENT.PLAYER_ESCAPE_OPERATION, null));
        m_Btn_Pos.onClick.AddListener(() => dispatch(BATTLE_TYPE_EVENT.PLAYER_POS_OPERATION, null));
        m_Btn_Auto.onClick.AddListener(() => dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, true));
        m_Btn_PetSkill.onClick.AddListener(() => openSkills(BATTLE_SKILL_OPERATION.PET, BATTLE_TYPE_EVENT.PLAYER_PET_TECH_OPERATION));
    }

    protected override void OnDestroy()
    {
    }

    #endregion

    private string m_Round = "";
    private bool m_PlayerMenu;
    private bool m_PetMenu;
    private bool m_Watch;

    private void OnEvent(BATTLE_TYPE_EVENT type, object obj)
    {
        switch (type)
        {
            case BATTLE_TYPE_EVENT.ENTER_BATTEL:
                m_Round = "";
                m_PlayerMenu = m_PetMenu = m_Watch = false;
                break;
            case BATTLE_TYPE_EVENT.ROUND:
                m_Round = obj.ToString();
                break;
            case BATTLE_TYPE_EVENT.SHOW_PLAYER_UI:
                m_PlayerMenu = (bool)obj;
                m_PetMenu = false;
                break;
            case BATTLE_TYPE_EVENT.SHOW_PET_UI:
                m_PetMenu = (bool)obj;
                m_PlayerMenu = false;
                break;
            case BATTLE_TYPE_EVENT.BATTLE_RUN:
                m_PlayerMenu = m_PetMenu = false;
                break;
            case BATTLE_TYPE_EVENT.WATCH_UI:
                m_Watch = true;
                break;
            default:
                return;
        }
        if (collector != null)
        {
            refresh();
        }
    }

    /// <summary>
    /// The round, the player's menu (attack, skill, guard, escape, position, auto), the pet's (skill), and the
    /// watcher's leave button.
    /// </summary>
    private void refresh()
    {
        m_Txt_Round.text = m_Round;
        foreach (CustomButton button in new[] { m_Btn_Attack, m_Btn_Skill, m_Btn_Guard, m_Btn_Escape, m_Btn_Pos, m_Btn_Auto })
        {
            button.gameObject.SetActive(m_PlayerMenu);
        }
        m_Btn_PetSkill.gameObject.SetActive(m_PetMenu);
        m_Com_BattleWatch.SetEnabled(m_Watch);
    }

    private static void dispatch(BATTLE_TYPE_EVENT type, object obj)
    {
        Manager<BattleManager>.Instance.OnEvent.Dispatch(type, obj);
    }

    /// <summary>
    /// The skills of the account whose turn it is; the one picked goes to the battle as the menu's action.
    /// </summary>
    private static void openSkills(BATTLE_SKILL_OPERATION operation, BATTLE_TYPE_EVENT action)
    {
        UIManager.GetUIPanel<BattleSkillPanel>().Open(BattleDataHolder.CurrentAccount, operation, tech => dispatch(action, tech), null, null);
    }
}
