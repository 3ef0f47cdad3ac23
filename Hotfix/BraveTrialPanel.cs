/*
 * Binds the widgets of the brave-trial panel prefab, builds one page button per trial config, and
 * shows the selected trial's title, level, difficulty, award grid, boss model and element values.
 * The character selector's callback sets m_Uid and refreshes the trial count, currency and price.
 * InitPageButton picks a default trial and fires its button, so selection always goes through
 * OnClickPageButton. The enter button sends a challenge request with the selected config's Index.
 * The buy button opens a confirmation panel whose callback sends a purchase request, for one
 * character or the whole team depending on m_UTog_Selected.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class BraveTrialPanel : UIPanel, IUIGeneral
{
	/// <summary>
	/// Prefab path handed back by GetResPath.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/boss/bravetrialpanel/bravetrialpanel.prefab";

    public ReferenceCollector collector;

	public Button m_Btn_Bg;
	public CustomButton m_Btn_Close;
	public TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public ScrollRect m_URollv_TrialList;
	public Com_PageButton m_Com_PageButton;
	public TextMeshProUGUI m_Txt_TrialTitle;
	public TextMeshProUGUI m_Txt_PlayerLevel;
	public TextMeshProUGUI m_Txt_Difficulty;
	public LoopGridScroll m_GRoll_ScrollView;
	public Com_PetAndItem m_Com_PetAndItem;
	public TextMeshProUGUI m_Txt_BossName;
	public Image m_Img_PetFire;
	public TextMeshProUGUI m_Txt_PetFireNum;
	public Image m_Img_PetLand;
	public TextMeshProUGUI m_Txt_PetLandNum;
	public Image m_Img_PetWater;
	public TextMeshProUGUI m_Txt_PetWaterNum;
	public Image m_Img_PetWind;
	public TextMeshProUGUI m_Txt_PetWindNum;
	public Com_PetAnimator m_Com_PetAnimator;
	public CustomButton m_Btn_Enter;
	public TextMeshProUGUI m_Txt_Notice;
	public TextMeshProUGUI m_Txt_LeftNum;
	public Toggle m_UTog_Selected;
	public Com_Money m_Com_Money;
	public CustomButton m_Btn_Buy;
	public Com_Currency m_Currency;


    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Without a ReferenceCollector on the object nothing is bound and every field keeps its
        // previous value.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }


    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slots are read by fixed position, so the prefab's reference order must match these
        // indices; a wrong type yields null through "as" rather than an exception.
        UnityEngine.Object[] objs = collector.ReferenceMap;

		m_Btn_Bg = objs[0] as Button;
		m_Btn_Close = objs[1] as CustomButton;
		m_Txt_Title = objs[2] as TextMeshProUGUI;
		m_Obj_TabList = objs[3] as GameObject;
		m_Tog_Tab_1 = objs[4] as CustomToggle;
		m_Tog_Tab_2 = objs[5] as CustomToggle;
		m_Tog_Tab_3 = objs[6] as CustomToggle;
		m_Tog_Tab_4 = objs[7] as CustomToggle;
		m_Tog_Tab_5 = objs[8] as CustomToggle;
		// Slots 9, 12, 17, 27, 32 and 34 are sub-components, so each gets a new wrapper that binds
		// its own collector.
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
		m_Obj_Default = objs[10] as GameObject;
		m_URollv_TrialList = objs[11] as ScrollRect;
		m_Com_PageButton = new Com_PageButton();
		m_Com_PageButton.InitGeneralObjects(objs[12] as ExportUI);
		m_Txt_TrialTitle = objs[13] as TextMeshProUGUI;
		m_Txt_PlayerLevel = objs[14] as TextMeshProUGUI;
		m_Txt_Difficulty = objs[15] as TextMeshProUGUI;
		m_GRoll_ScrollView = objs[16] as LoopGridScroll;
		m_Com_PetAndItem = new Com_PetAndItem();
		m_Com_PetAndItem.InitGeneralObjects(objs[17] as ExportUI);
		m_Txt_BossName = objs[18] as TextMeshProUGUI;
		m_Img_PetFire = objs[19] as Image;
		m_Txt_PetFireNum = objs[20] as TextMeshProUGUI;
		m_Img_PetLand = objs[21] as Image;
		m_Txt_PetLandNum = objs[22] as TextMeshProUGUI;
		m_Img_PetWater = objs[23] as Image;
		m_Txt_PetWaterNum = objs[24] as TextMeshProUGUI;
		m_Img_PetWind = objs[25] as Image;
		m_Txt_PetWindNum = objs[26] as TextMeshProUGUI;
		m_Com_PetAnimator = new Com_PetAnimator();
		m_Com_PetAnimator.InitGeneralObjects(objs[27] as ExportUI);
		m_Btn_Enter = objs[28] as CustomButton;
		m_Txt_Notice = objs[29] as TextMeshProUGUI;
		m_Txt_LeftNum = objs[30] as TextMeshProUGUI;
		m_UTog_Selected = objs[31] as Toggle;
		m_Com_Money = new Com_Money();
		m_Com_Money.InitGeneralObjects(objs[32] as ExportUI);
		m_Btn_Buy = objs[33] as CustomButton;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(objs[34] as ExportUI);
	}

    /// <summary>
    /// Dereferences each nested wrapper before nulling it, so it must follow a successful
    /// InitGeneralObjects and can't run twice in a row.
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
		m_URollv_TrialList = null;
		m_Com_PageButton.ClearGeneralObjects();
		m_Com_PageButton = null;
		m_Txt_TrialTitle = null;
		m_Txt_PlayerLevel = null;
		m_Txt_Difficulty = null;
		m_GRoll_ScrollView = null;
		m_Com_PetAndItem.ClearGeneralObjects();
		m_Com_PetAndItem = null;
		m_Txt_BossName = null;
		m_Img_PetFire = null;
		m_Txt_PetFireNum = null;
		m_Img_PetLand = null;
		m_Txt_PetLandNum = null;
		m_Img_PetWater = null;
		m_Txt_PetWaterNum = null;
		m_Img_PetWind = null;
		m_Txt_PetWindNum = null;
		m_Com_PetAnimator.ClearGeneralObjects();
		m_Com_PetAnimator = null;
		m_Btn_Enter = null;
		m_Txt_Notice = null;
		m_Txt_LeftNum = null;
		m_UTog_Selected = null;
		m_Com_Money.ClearGeneralObjects();
		m_Com_Money = null;
		m_Btn_Buy = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}


    /// <summary>
    /// -1 means no trial is selected; otherwise it is both a position in mAllConfig and a key in
    /// mPageButtonDict, because buttons are keyed by list position.
    /// </summary>
    private int m_SelectDifficulty = -1;

    private List<cfg.Activity.HeroTrialsMonsterConfig> mAllConfig;
    private Dictionary<int, Com_PageButton> mPageButtonDict;
    /// <summary>
    /// Keyed by the scroll cell's GameObject instance ID, so a recycled cell reuses the wrapper
    /// built for it the first time.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> mAwardItemDict;
    private UICharacterEntity mCharacterEntity;
    private string m_Uid;
    /// <summary>
    /// Awards of the selected trial, which OnCellValid reads by cell index; it must be set before
    /// the grid is reloaded.
    /// </summary>
    private List<cfg.Award_s> mShowAwards;

    public BraveTrialPanel() : base(EUILayer.Normal, (EUIRepelType.HideOwnerGroup | EUIRepelType.HidePreVisitPanel))
    {
        customRepelGroupId = 511;
    }

    protected override void OnShow()
    {
        // Config list and both dictionaries are rebuilt on every show and dropped in OnDestroy.
        mAllConfig = Manager<cfg.ConfigManager>.Instance.GetTbHeroTrialsMonsterConfig().DataList;
        mPageButtonDict = new Dictionary<int, Com_PageButton>();
        mAwardItemDict = new Dictionary<int, Com_PetAndItem>();
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());

        // Unsubscribed in OnDestroy so a destroyed panel stops receiving player updates.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChange;
        // Assigned rather than added, so it replaces any earlier cell handler on the grid.
        m_GRoll_ScrollView.OnCellValid = OnCellValid;
        m_Btn_Enter.onClick.AddListener(OnClickEnter);
        m_Btn_Buy.onClick.AddListener(OnClickBuyNum);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);

        // Notice text is set only when tip config 40 exists; otherwise the prefab's text stays.
        cfg.Message.WindowsTipsConfig notice = Manager<cfg.ConfigManager>.Instance.GetTbWindowsTipsConfig().GetOrDefault(40);
        if (notice != null)
        {
            m_Txt_Notice.text = notice.Msg;
        }

        // InitPageButton reads m_Uid, which only OnChangeUid sets, so the selector is set up
        // first.
        m_Com_Mulit.Init(OnChangeUid);
        InitPageButton();
    }

    /// <summary>
    /// Undoes OnShow: unsubscribes, clears every page-button and award wrapper, destroys the
    /// character entity and resets the selection.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChange;
        
        foreach (var pageButton in mPageButtonDict.Values)
        {
            pageButton.ClearGeneralObjects();
        }

        mPageButtonDict.Clear();
        mPageButtonDict = null;

        foreach (var awardItem in mAwardItemDict.Values)
        {
            awardItem.ClearGeneralObjects();
        }

        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        mAllConfig = null;
        // Back to -1 so the next show does not try to deselect a button key from the old
        // dictionary.
        m_SelectDifficulty = -1;
        mAwardItemDict.Clear();
        mAwardItemDict = null;
        mShowAwards = null;
    }

    /// <summary>
    /// Refreshes everything tied to the current character: currency, remaining trial count and the
    /// buy price.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);

        var player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Txt_LeftNum.text = string.Format("{0}次", player.HeroTrials);
        
        var priceAwardData = Manager<cfg.ConfigManager>.Instance.GetTbHeroTrialsBaseConfig().BuyPrice;
        // The config price id is cast to PROTO_CURRENCY and passed with its count so Com_Money
        // shows that character's cost.
        m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)priceAwardData.Id, priceAwardData.Count, true, "#77C200", "#FF7E56");
    }

    /// <summary>
    /// Also picks as default the trial with the highest RecommendLevel not above the player's
    /// level. With levels 10, 20, 30 and player level 25, index goes 0, then 1, and 30 is skipped,
    /// so index 1 wins. If the player is below every level, index stays 0; on equal levels the
    /// first one is kept.
    /// </summary>
    private void InitPageButton()
    {
        int recommandLevel = PlayerDataHolder.GetPlayerFromUid(m_Uid).level;
        int nowLevel = 0;
        int index = 0;
        for (int i = 0; i < mAllConfig.Count; i++)
        {
            int key = i;

            Com_PageButton com_PageButton;
            if (mPageButtonDict.ContainsKey(key))
            {
                com_PageButton = mPageButtonDict[key];
            }
            else
            {
                com_PageButton = new Com_PageButton();

                // Clones the template button's object under the scroll list content and activates
                // the clone.
                var com_PageButtonGameObject = GameObject.Instantiate<GameObject>(m_Com_PageButton.collector.gameObject, m_URollv_TrialList.content);
                com_PageButton.InitGeneralObjects(com_PageButtonGameObject);

                mPageButtonDict.Add(key, com_PageButton);
                com_PageButton.collector.gameObject.SetActive(true);
            }

            var trialConfig = mAllConfig[i];
            com_PageButton.SetName(trialConfig.TrialName);
            com_PageButton.m_Index = key;
            // The callback receives m_Index, the list position, which OnClickPageButton uses to
            // index mAllConfig.
            com_PageButton.SetClickCallBack(OnClickPageButton);

            if (recommandLevel >= trialConfig.RecommendLevel && nowLevel < trialConfig.RecommendLevel)
            {
                index = key;
                nowLevel = trialConfig.RecommendLevel;
            }
        }

        // Invokes the chosen button's click, so the default selection runs the same path as a user
        // tap; an empty config list leaves no key 0 and this lookup throws.
        mPageButtonDict[index].button.onClick.Invoke();
    }

    private void OnClickPageButton(int index)
    {
        var trialConfig = mAllConfig[index];
        // Deselects the previous button first so only one page button is marked selected.
        if (m_SelectDifficulty != -1)
        {
            mPageButtonDict[m_SelectDifficulty].SetSelected(false);
        }
        m_SelectDifficulty = index;
        mPageButtonDict[m_SelectDifficulty].SetSelected(true);
        
        m_Txt_TrialTitle.text = trialConfig.TrialName;
        m_Txt_PlayerLevel.text = string.Format("{0}级", trialConfig.RecommendLevel);
        m_Txt_Difficulty.text = trialConfig.Difficulty;
        
        mShowAwards = trialConfig.BossAwards;
        // Reloads the grid with one cell per award, starting at 0; cells are filled through
        // OnCellValid from mShowAwards.
        m_GRoll_ScrollView.Load(mShowAwards.Count, 0);

        // If the boss id has no config, the name, model and element values of the previous trial
        // stay on screen.
        var bossBaseConfig = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(trialConfig.BossId);
        if (bossBaseConfig != null)
        {
            m_Txt_BossName.text = bossBaseConfig.ETNAME;
            mCharacterEntity.SetData(bossBaseConfig.ETIMGNUMBER, false);
            
            SetPetAttr(bossBaseConfig.ETFIREAT, bossBaseConfig.ETEARTHAT, bossBaseConfig.ETWATERAT, bossBaseConfig.ETWINDAT);
        }
    }

    /// <summary>
    /// Shows each positive element value divided by 10, so 25 becomes "2.5" and 30 becomes "3". A
    /// zero or negative value hides its icon and leaves its text untouched.
    /// </summary>
    private void SetPetAttr(int fire, int land, int water, int wind)
    {
        if (fire > 0)
        {
            m_Txt_PetFireNum.text = $"{fire / 10f}";
        }

        if (land > 0)
        {
            m_Txt_PetLandNum.text = $"{land / 10f}";
        }

        if (water > 0)
        {
            m_Txt_PetWaterNum.text = $"{water / 10f}";
        }

        if (wind > 0)
        {
            m_Txt_PetWindNum.text = $"{wind / 10f}";
        }

        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
    }

    private void OnCellValid(int index, GameObject obj)
    {
        int instanceID = obj.GetInstanceID();
        Com_PetAndItem com_PetAndItem;
        if (mAwardItemDict.ContainsKey(instanceID))
        {
            com_PetAndItem = mAwardItemDict[instanceID];
        }
        else
        {
            com_PetAndItem = new Com_PetAndItem();
            com_PetAndItem.InitGeneralObjects(obj);
            mAwardItemDict.Add(instanceID, com_PetAndItem);
        }

        // index is a position in mShowAwards, bounded by the count passed to Load.
        com_PetAndItem.SetData(mShowAwards[index]);
    }

    private void OnClickEnter()
    {
        // Only team members who are not leader are blocked; solo players and leaders go on.
        if (Manager<TeamManager>.Instance.IsTeam(m_Uid) && !Manager<TeamManager>.Instance.IsLeader(m_Uid))
        {
            Manager<NotifyManager>.Instance.Tip("队长才可以确定进入");
            return;
        }
        
        // Sends the config's Index field, not its list position.
        int mTrialIndex = mAllConfig[m_SelectDifficulty].Index;
        Manager<ActivityManager>.Instance.SendBraveTrialMsg("挑战BOSS", 0, mTrialIndex, m_Uid);
        Close();
    }

    private void OnClickBuyNum()
    {
        // The leader check applies only to a team-wide purchase; a single purchase is allowed to
        // anyone.
        if (m_UTog_Selected.isOn && Manager<TeamManager>.Instance.IsTeam(m_Uid) && !Manager<TeamManager>.Instance.IsLeader(m_Uid))
        {
            Manager<NotifyManager>.Instance.Tip("只有队长才能进行全队购买");
            return;
        }

        // When the team toggle is on, the team size is used, and a size of 0 is raised to 1 so the
        // prompt never offers zero characters.
        int playerNum = m_UTog_Selected.isOn ? Manager<TeamManager>.Instance.GetTeamNum() : 1;

        if (playerNum == 0)
        {
            playerNum = 1;
        }

        string priceText;
        string priceTitle;
        // One character gets singular wording and title; more get per-character wording, since the
        // price shown is per character.
        if (playerNum == 1)
        {
            priceText = $"<color=#35D5D7>{playerNum}</color>个角色购买<color=#FFD73E>1次</color>讨伐次数？";
            priceTitle = "花费";
        }
        else
        {
            priceText = $"<color=#35D5D7>{playerNum}</color>个角色各购买<color=#FFD73E>1次</color>讨伐次数？";
            priceTitle = "每个花费";
        }
        var priceData = Manager<cfg.ConfigManager>.Instance.GetTbHeroTrialsBaseConfig().BuyPrice;
        // Opens the confirmation panel; the purchase request is sent only from OnBuySureCallback.
        UIManager.GetUIPanel<SuppressBossHintPanel>().Open(1, priceText, OnBuySureCallback, priceData, priceTitle, "购买次数");
    }

    private void OnBuySureCallback()
    {
        // The toggle is read when the player confirms, not when buy was tapped, so flipping it
        // meanwhile changes the request.
        int ifTeam = m_UTog_Selected.isOn ? 1 : 0;
        Manager<ActivityManager>.Instance.SendBraveTrialMsg("购买次数", ifTeam, 0, m_Uid);
    }

    private void OnPlayerDataChange(string uid)
    {
        // Updates for other characters are ignored; only the selected one changes the remaining
        // count.
        if (uid == m_Uid)
        {
            var player = PlayerDataHolder.GetPlayerFromUid(uid);
            m_Txt_LeftNum.text = string.Format("{0}次", player.HeroTrials);
        }
    }
}
