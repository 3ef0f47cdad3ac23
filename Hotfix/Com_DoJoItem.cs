/*
 * Shows one dojo layer entry. SetData stores the layer config, the player uid and the enter
 * callback, then fills in the boss model, the four element values, the star count, the title, the
 * button states and two reward rows. Rewards are pooled Com_PetAndItem clones of a template, kept
 * in index-keyed dictionaries, so later SetData calls reuse them instead of instantiating again.
 * The Enter button checks the player's team role before it sends the start message and runs the
 * callback; the sweep button opens a cost confirmation box whose answer goes to FactClean.
 * InitGeneralObjects must run before SetData, since it creates the pools and the boss display, and
 * ClearGeneralObjects tears them down.
 */
using System.Collections.Generic;
using Hotfix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_DoJoItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hunderddojopanel/com_dojoitem.prefab";

    /// <summary>
    /// Runs at the end of InitGeneralObjects, after m_Com_Boss and the buttons are assigned,
    /// because the boss display is built from m_Com_Boss and the listeners attach to the button
    /// fields.
    /// </summary>
    private void OnInit()
    {
        m_ChallengeList = new Dictionary<int, Com_PetAndItem>();
        m_PassList = new Dictionary<int, Com_PetAndItem>();
        mBossDisplay = UICharacterDisplay.Create(m_Com_Boss);
        m_Btn_Enter.onClick.AddListener(OnClickEnter);
        m_Btn_FastClean.onClick.AddListener(OnClickFastClean);
    }

    /// <summary>
    /// Clears each pooled reward item before dropping the dictionaries, then destroys the boss
    /// display. It dereferences both dictionaries and mBossDisplay, so OnInit must have run first.
    /// </summary>
    private void OnClear()
    {
        foreach (var image in m_ChallengeList.Values)
        {
            image.ClearGeneralObjects();
        }
        m_ChallengeList.Clear();
        m_ChallengeList = null;
        foreach (var image in m_PassList.Values)
        {
            image.ClearGeneralObjects();
        }
        m_PassList.Clear();
        m_PassList = null;
        mBossDisplay.Destroy();
        mBossDisplay = null;
        m_Callback = null;
    }
    
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public Image m_Img_PetLand;
    public TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetFire;
    public TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetWater;
    public TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TextMeshProUGUI m_Txt_PetWindNum;
    public TextMeshProUGUI m_Txt_StarNum;
    public Com_UICharacterDisplay m_Com_Boss;
    public Com_PetAndItem m_Com_PetAndItem;
    public ScrollRect m_URollv_ChallengeList;
    public ScrollRect m_URollv_PassList;
    public CustomButton m_Btn_FastClean;
    public CustomButton m_Btn_Enter;
    public GameObject m_Obj_Passed;

    /// <summary>
    /// Reward item pools keyed by position in StarPrize and PassPrize. Entries are kept between
    /// SetData calls and only hidden, never removed.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_ChallengeList;
    private Dictionary<int, Com_PetAndItem> m_PassList;
    private string m_Uid;
    private UICharacterDisplay mBossDisplay;
    /// <summary>
    /// Set by SetData. ShowAwards and the two sweep handlers read it, so SetData must run before
    /// any of them.
    /// </summary>
    private cfg.Active.HundredLayerBattleLayerConfig m_Config;
    
    private System.Action m_Callback;
    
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
    
    /// <summary>
    /// Binds fields by fixed position in ReferenceMap, so the order must match the prefab's
    /// collector. A wrong type at a slot gives null through the as cast. The sub-components at
    /// slots 10 and 11 get their own wrappers.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Title = objs[0] as TextMeshProUGUI;
        m_Img_PetLand = objs[1] as Image;
        m_Txt_PetLandNum = objs[2] as TextMeshProUGUI;
        m_Img_PetFire = objs[3] as Image;
        m_Txt_PetFireNum = objs[4] as TextMeshProUGUI;
        m_Img_PetWater = objs[5] as Image;
        m_Txt_PetWaterNum = objs[6] as TextMeshProUGUI;
        m_Img_PetWind = objs[7] as Image;
        m_Txt_PetWindNum = objs[8] as TextMeshProUGUI;
        m_Txt_StarNum = objs[9] as TextMeshProUGUI;
        m_Com_Boss = new Com_UICharacterDisplay();
        m_Com_Boss.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[11] as ExportUI);
        m_URollv_ChallengeList = objs[12] as ScrollRect;
        m_URollv_PassList = objs[13] as ScrollRect;
        m_Btn_FastClean = objs[14] as CustomButton;
        m_Btn_Enter = objs[15] as CustomButton;
        m_Obj_Passed = objs[16] as GameObject;
        OnInit();
    }
    
    /// <summary>
    /// OnClear runs first, while m_Com_Boss and the template still exist. The boss and template
    /// wrappers are then cleared before their fields are set to null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Title = null;
        m_Img_PetLand = null;
        m_Txt_PetLandNum = null;
        m_Img_PetFire = null;
        m_Txt_PetFireNum = null;
        m_Img_PetWater = null;
        m_Txt_PetWaterNum = null;
        m_Img_PetWind = null;
        m_Txt_PetWindNum = null;
        m_Txt_StarNum = null;
        m_Com_Boss.ClearGeneralObjects();
        m_Com_Boss = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_URollv_ChallengeList = null;
        m_URollv_PassList = null;
        m_Btn_FastClean = null;
        m_Btn_Enter = null;
        m_Obj_Passed = null;
    }

    // 固定值
    private readonly int StarMaxNum = 30;

    /// <summary>
    /// Fills the entry from one layer config. The boss is looked up by config.BoosId in the enemy
    /// base table, and the star text always uses the fixed maximum, so starNum 12 shows "12/30".
    /// </summary>
    public void SetData(cfg.Active.HundredLayerBattleLayerConfig config, bool canEnter, string uid, int starNum, bool canChallallenge, System.Action enterCallback, bool canFastClean)
    {
        var bossId = config.BoosId;
        m_Config = config;
        m_Uid = uid;
        m_Callback = enterCallback;
        m_Txt_StarNum.text = string.Format("{0}/{1}", starNum, StarMaxNum);
        var enemyBase = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(bossId);
        mBossDisplay.SetCharacter((uint)enemyBase.ETIMGNUMBER);
        // Each element icon shows only when its attribute is positive, and the number is the
        // attribute divided by ten: 35 reads 3.5, while 0 hides the icon but still writes 0 to the
        // text.
        m_Img_PetLand.gameObject.SetActive(enemyBase.ETEARTHAT > 0);
        m_Txt_PetLandNum.text = string.Format("{0}", enemyBase.ETEARTHAT / 10f);
        m_Img_PetWater.gameObject.SetActive(enemyBase.ETWATERAT > 0);
        m_Txt_PetWaterNum.text = string.Format("{0}", enemyBase.ETWATERAT / 10f);
        m_Img_PetFire.gameObject.SetActive(enemyBase.ETFIREAT > 0);
        m_Txt_PetFireNum.text = string.Format("{0}", enemyBase.ETFIREAT / 10f);
        m_Img_PetWind.gameObject.SetActive(enemyBase.ETWINDAT > 0);
        m_Txt_PetWindNum.text = string.Format("{0}", enemyBase.ETWINDAT / 10f);
        m_Txt_Title.text = config.Title;
        // The Enter button and the passed marker are exclusive, both set from canEnter. Sweep
        // needs both canFastClean and canChallallenge; the non-short-circuit & gives the same
        // result as && on bools.
        m_Btn_Enter.gameObject.SetActive(canEnter);
        m_Btn_FastClean.gameObject.SetActive(canFastClean & canChallallenge);
        m_Obj_Passed.gameObject.SetActive(!canEnter);
        ShowAwards();
        // canChallallenge only switches the Enter button's look between normal and gray. Its
        // visibility comes from canEnter above.
        if (canChallallenge)
        {
            m_Btn_Enter.SetNormal();
        }
        else
        {
            m_Btn_Enter.SetGray();
        }
    }

    /// <summary>
    /// Hides every pooled item first, then shows one per prize entry. When a layer has fewer prizes
    /// than the previous one, the extras stay hidden: 3 star prizes after 5 leave indexes 3 and 4
    /// inactive.
    /// </summary>
    private void ShowAwards()
    {
        foreach (var img in m_ChallengeList.Values)
        {
            img.collector.gameObject.SetActive(false);
        }
        foreach (var img in m_PassList.Values)
        {
            img.collector.gameObject.SetActive(false);
        }
        var challengeConfig = m_Config.StarPrize;
        for (int i = 0; i < challengeConfig.Count; i++)
        {
            var award = challengeConfig[i];
            Com_PetAndItem img = null;
            var index = i;
            if (m_ChallengeList.ContainsKey(index))
            {
                img = m_ChallengeList[index];
            }
            else
            {
                // A missing slot is filled by cloning the template object under the scroll content
                // and wrapping the clone in a new Com_PetAndItem.
                var go = Object.Instantiate(m_Com_PetAndItem.collector.gameObject, m_URollv_ChallengeList.content);
                img = new Com_PetAndItem();
                img.InitGeneralObjects(go);
                m_ChallengeList.Add(index, img);
            }
            img.SetData(award, Vector2.zero);
            img.collector.gameObject.SetActive(true);
        }
        // The same pooling applies to the pass prizes, with their own dictionary and scroll view.
        var passConfig = m_Config.PassPrize;   
        for (int i = 0; i < passConfig.Count; i++)
        {
            var award = passConfig[i];
            Com_PetAndItem img = null;
            var index = i;
            if (m_PassList.ContainsKey(index))
            {
                img = m_PassList[index];
            }
            else
            {
                var go = Object.Instantiate(m_Com_PetAndItem.collector.gameObject, m_URollv_PassList.content);
                img = new Com_PetAndItem();
                img.InitGeneralObjects(go);
                m_PassList.Add(index, img);
            }
            img.SetData(award, Vector2.zero);
            img.collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// In a team only the leader may start; outside a team only the main player's uid may. When
    /// both checks pass, the start message is sent first and the callback runs after it.
    /// </summary>
    private void OnClickEnter()
    {
        if (Manager<TeamManager>.Instance.IsTeam(m_Uid) && !Manager<TeamManager>.Instance.IsLeader(m_Uid))
        {
            Manager<NotifyManager>.Instance.Tip("只有队长才能开启挑战");
            return;
        }
        if (!Manager<TeamManager>.Instance.IsTeam(m_Uid) && m_Uid != PlayerDataHolder.MainPlayerUid)
        {
            Manager<NotifyManager>.Instance.Tip("请使用主控角色开启挑战");
            return;
        }
        Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg("开始挑战", m_Uid);
        m_Callback?.Invoke();
    }

    /// <summary>
    /// Opens a confirmation box that lists FastCleanCost with compare set. FactClean receives the
    /// chosen index and whether the player holds enough.
    /// </summary>
    private void OnClickFastClean()
    {
        MessageClientData messageClientData = new MessageClientData();
        messageClientData.title = "扫 荡";
        messageClientData.message = "扫荡可直接获得该难度下所有奖励!\n<color=#FF7E56>扫荡价格:</color>";
        messageClientData.showItem = m_Config.FastCleanCost;
        messageClientData.callback = FactClean;
        messageClientData.compare = true;
        messageClientData.uid = m_Uid;
        Manager<NotifyManager>.Instance.ShowMessageClientBox(messageClientData);
    }

    /// <summary>
    /// When the cost is not covered, the tip is built from the first cost entry only. Type 1 names
    /// the item from the item table, type 3 goes to the currency tip, and either one returns
    /// without sending. Any other type, or a covered cost, sends the sweep message with the layer
    /// id as raid.
    /// </summary>
    private void FactClean(int selectIndex, bool isEnough)
    {
        if (!isEnough)
        {
            var price = m_Config.FastCleanCost[0];
            if (price.Type == 1)
            {
                var name = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().Get(price.Id).Secretname;
                Manager<NotifyManager>.Instance.Tip(string.Format("<color=#FF7E56>{0}不足{1}个", name, price.Count));
                return;
            }
            else if (price.Type == 3)
            {
                Manager<NotifyManager>.Instance.NotCurrencyTip((PROTO_CURRENCY)price.Id, price.Count, m_Uid);
                return;
            }
        }
        Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg("百人扫荡", m_Uid, raid: m_Config.Id);
    }
}
