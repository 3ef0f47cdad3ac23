using UnityEngine;

/// <summary>
/// The common settings: page 0 the system settings, page 1 the auto-battle skill settings of the
/// selected character. Open(page) turns that page's tab on, which opens its screen; the tabs stay open beside the
/// screens they open (it takes no repel from them) and close them as they close. The tabs are a group (the view's
/// ToggleGroup): one page is open at a time, the other closing as a tab turns on, and a press on the tab that is on
/// opens its page again.
/// </summary>
public class CommonlyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/commonlypanel.prefab";
    public const int PAGE_SYSTEM = 0;
    public const int PAGE_AUTO_SKILL = 1;
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public CustomToggle m_Tog_System;
    public CustomToggle m_Tog_AutoSkill;

    private int m_Page;

    public CommonlyPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Tog_System = objs[1] as CustomToggle;
        m_Tog_AutoSkill = objs[2] as CustomToggle;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Tog_System = null;
        m_Tog_AutoSkill = null;
    }

    public void Open(int page)
    {
        m_Page = page;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Tog_System.onValueChanged.AddListener(isOn => { if (isOn) OpenPage(PAGE_SYSTEM); });
        m_Tog_AutoSkill.onValueChanged.AddListener(isOn => { if (isOn) OpenPage(PAGE_AUTO_SKILL); });
        m_Tog_System.isOn = false;
        m_Tog_AutoSkill.isOn = false;
        (m_Page == PAGE_AUTO_SKILL ? m_Tog_AutoSkill : m_Tog_System).isOn = true;
    }

    private void OpenPage(int page)
    {
        m_Page = page;
        if (page == PAGE_AUTO_SKILL)
        {
            UIManager.GetUIPanel<SystemSettingPanel>().Close();
            // The page's own rule (AutoSkillSettingPanel.OnChangeUid), on the role its switcher shows: without a
            // month card, the prompt and no page.
            if (!PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid).MonthCardOpen)
            {
                Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, "该角色尚未开通月卡功能，无法使用高级自动战斗", Close);
                return;
            }
            // The settings screen opens once the server has sent the character's auto skills.
            Manager<BattleAutoSkillManager>.Instance.OpenAutoSkillSettingPanel(PlayerDataHolder.SelectPlayerUid);
        }
        else
        {
            UIManager.GetUIPanel<AutoSkillSettingPanel>().Close();
            UIManager.GetUIPanel<SystemSettingPanel>().Open(PlayerDataHolder.MainPlayerUid);
        }
    }

    protected override void OnDestroy()
    {
        UIManager.GetUIPanel<SystemSettingPanel>().Close();
        UIManager.GetUIPanel<AutoSkillSettingPanel>().Close();
    }
}
