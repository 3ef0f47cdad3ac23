/*
 * Shows one purchasable pet offer inside an activity panel and drives a live countdown until the
 * activity's display end. Open stores the player uid and loads three config records through
 * InitBasisData before the base open. OnShow wires the two buttons, builds the character display,
 * and calls RefreshPetShow. RefreshPetShow derives the pet from the recharge reward's item effect,
 * fills the name, race, element and stat texts, and restarts a timer whose OnTimeCall rewrites the
 * remaining time. The buy button hands a RechargeTip for the same recharge record to
 * RechargeManager.
 */
using System;

public class CrestPetChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/crestpetchildpanel.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public CustomButton m_Btn_ViewPet;

    public Com_Race m_Com_Race;

    public UnityEngine.UI.Image m_Img_PetFire;
    public TMPro.TextMeshProUGUI m_Txt_PetFireNum;
    public UnityEngine.UI.Image m_Img_PetLand;
    public TMPro.TextMeshProUGUI m_Txt_PetLandNum;
    public UnityEngine.UI.Image m_Img_PetWater;
    public TMPro.TextMeshProUGUI m_Txt_PetWaterNum;
    public UnityEngine.UI.Image m_Img_PetWind;
    public TMPro.TextMeshProUGUI m_Txt_PetWindNum;

    public Com_PetAnimator m_Com_PetAnimator;
    public TMPro.TextMeshProUGUI m_Txt_GearNum;
    public TMPro.TextMeshProUGUI m_Txt_PetName;
    public Com_PetAndItem m_Com_PetAndItem;
    public TMPro.TextMeshProUGUI m_Txt_GearNum2;
    public TMPro.TextMeshProUGUI m_Txt_AddNum;
    public Com_PetAndItem m_Com_PetAndItem2;
    public TMPro.TextMeshProUGUI m_Txt_Time;
    public CustomButton m_Btn_BuyPet;
    public TMPro.TextMeshProUGUI m_Txt_MoneyNum;

    private string m_Uid;

    private cfg.Other.RechargeConfig m_RechargeConfig;
    private cfg.Activity.ActivityConfig m_ActivityConfig;
    private cfg.Pet.EnemyCommBaseConfig m_PetConfig;
    private cfg.Item.ItemEffectConfig m_ItemEffectConfig;

    private UICharacterEntity m_CharacterEntity;

    private Timer m_RotateTimer;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds fields by position in the collector's ReferenceMap, so indices 0 to 20 must match the
    /// prefab's reference order; an entry of the wrong type becomes null through the `as` casts
    /// rather than throwing here.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Name = objs[0] as TMPro.TextMeshProUGUI;
        m_Btn_ViewPet = objs[1] as CustomButton;
        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(objs[2] as ExportUI);
        m_Img_PetFire = objs[3] as UnityEngine.UI.Image;
        m_Txt_PetFireNum = objs[4] as TMPro.TextMeshProUGUI;
        m_Img_PetLand = objs[5] as UnityEngine.UI.Image;
        m_Txt_PetLandNum = objs[6] as TMPro.TextMeshProUGUI;
        m_Img_PetWater = objs[7] as UnityEngine.UI.Image;
        m_Txt_PetWaterNum = objs[8] as TMPro.TextMeshProUGUI;
        m_Img_PetWind = objs[9] as UnityEngine.UI.Image;
        m_Txt_PetWindNum = objs[10] as TMPro.TextMeshProUGUI;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(objs[11] as ExportUI);
        m_Txt_GearNum = objs[12] as TMPro.TextMeshProUGUI;
        m_Txt_PetName = objs[13] as TMPro.TextMeshProUGUI;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[14] as ExportUI);
        m_Txt_GearNum2 = objs[15] as TMPro.TextMeshProUGUI;
        m_Txt_AddNum = objs[16] as TMPro.TextMeshProUGUI;
        m_Com_PetAndItem2 = new Com_PetAndItem();
        m_Com_PetAndItem2.InitGeneralObjects(objs[17] as ExportUI);
        m_Txt_Time = objs[18] as TMPro.TextMeshProUGUI;
        m_Btn_BuyPet = objs[19] as CustomButton;
        m_Txt_MoneyNum = objs[20] as TMPro.TextMeshProUGUI;
    }
    /// <summary>
    /// Calls ClearGeneralObjects on each sub-component before dropping it, so InitGeneralObjects
    /// must have run first or these calls hit null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Txt_Name = null;
        m_Btn_ViewPet = null;
        m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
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
        m_Txt_GearNum = null;
        m_Txt_PetName = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Txt_GearNum2 = null;
        m_Txt_AddNum = null;
        m_Com_PetAndItem2.ClearGeneralObjects();
        m_Com_PetAndItem2 = null;
        m_Txt_Time = null;
        m_Btn_BuyPet = null;
        m_Txt_MoneyNum = null;
    }
    /// <summary>
    /// The info argument is not used; only uid is kept, later sent with the purchase request.
    /// </summary>
    public void Open(UIBase ui, UnityEngine.Transform trans, Proto_SC_Activity info, string uid)
    {
        m_Uid = uid;
        InitBasisData();
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_BuyPet.onClick.AddListener(OnClickBuyPet);
        m_Btn_ViewPet.onClick.AddListener(OnClickPetLook);
        // The character entity is created here, so RefreshPetShow, which uses it, can only run
        // after OnShow.
        m_CharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        RefreshPetShow();
    }

    /// <summary>
    /// Fills the activity config (key 29) and recharge config (key 47), then looks up the item
    /// effect of the recharge's first reward; RefreshPetShow and OnClickBuyPet read all three.
    /// </summary>
    private void InitBasisData()
    {
        Manager<cfg.ConfigManager>.Instance.GetTbActivityConfig().DataMap.TryGetValue(29, out m_ActivityConfig);
        Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig().DataMap.TryGetValue(47, out m_RechargeConfig);
        m_ItemEffectConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemEffectConfig().GetOrDefault(m_RechargeConfig.Reward[0].Id);
    }

    /// <summary>
    /// Both arguments are ignored; a refresh always rebuilds from the configs loaded at open.
    /// </summary>
    public void RefreshUI(Proto_SC_Activity info, string uid)
    {
        RefreshPetShow();
    }

    public void RefreshPetShow()
    {
        // The pet id comes from the "id" entry of the item effect's number map, stored as a
        // non-int and truncated by the cast.
        var id = (int)m_ItemEffectConfig.MapNum["id"];
        m_Com_PetAndItem.SetData(2, id, 1);

        m_Com_PetAndItem2.SetData(2, id, 1);
        // Reads the pet config from the first widget's pet head, so it depends on the SetData call
        // above having loaded that head.
        m_PetConfig = m_Com_PetAndItem.m_Com_PetHead.m_PetConfig;
        m_Txt_Name.text = m_PetConfig.ETNAME;
        m_Txt_PetName.text = m_PetConfig.ETNAME;
        m_Txt_MoneyNum.text = m_RechargeConfig.Rmb.ToString();
        m_Com_Race.SetData(m_PetConfig.ETTRIBE);
        m_CharacterEntity.SetData(m_PetConfig.ETIMGNUMBER, false);

        RefreshPetAttr(m_PetConfig.ETFIREAT, m_PetConfig.ETEARTHAT, m_PetConfig.ETWATERAT, m_PetConfig.ETWINDAT);
        // Sums the five ETBASE fields and adds 10; for example base values 20, 15, 12, 18 and 25
        // give 100 shown in both gear texts.
        var gearNum = m_PetConfig.ETBASEVITAL + m_PetConfig.ETBASEMAGIC + m_PetConfig.ETBASEQUICK + m_PetConfig.ETBASESTR + m_PetConfig.ETBASETGH + 10;
        m_Txt_GearNum.text = gearNum.ToString();
        m_Txt_GearNum2.text = gearNum.ToString();
        // Remaining seconds to Showend become a TimeSpan; for example 90061 seconds formats as 01,
        // 01 and 01 for days, hours and minutes.
        var span = TimeSpan.FromSeconds(m_ActivityConfig.Showend - TimeManager.GetServerTime());
        m_Txt_Time.text = string.Format("<color=#FFD73E>{0:D2}天{1:D2}时{2:D2}分</color>", span.Days, span.Hours, span.Minutes);

        // Stopping any previous timer first keeps repeated refreshes from leaving several timers
        // updating the same text.
        StopTimer();
        m_RotateTimer = Timer.Create(OnTimeCall, 1, -1, false, 1);
        m_RotateTimer.Start();
    }

    /// <summary>
    /// Values are stored as tenths, so 35 shows as 3.5; an element at zero or below keeps its old
    /// text but its icon is hidden.
    /// </summary>
    private void RefreshPetAttr(int fire, int land, int water, int wind)
    {
        if (fire > 0) m_Txt_PetFireNum.text = string.Format("{0}", fire / 10f);
        if (land > 0) m_Txt_PetLandNum.text = string.Format("{0}", land / 10f);
        if (wind > 0) m_Txt_PetWindNum.text = string.Format("{0}", wind / 10f);
        if (water > 0) m_Txt_PetWaterNum.text = string.Format("{0}", water / 10f);
        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
    }

    /// <summary>
    /// Each tick re-reads server time; once Showend is reached the text switches to the ended label
    /// and the timer stops, so the countdown never shows negative spans.
    /// </summary>
    private void OnTimeCall()
    {
        if (m_ActivityConfig.Showend > TimeManager.GetServerTime())
        {
            var span = TimeSpan.FromSeconds(m_ActivityConfig.Showend - TimeManager.GetServerTime());
            m_Txt_Time.text = string.Format("<color=#FFD73E>{0:D2}天{1:D2}时{2:D2}分</color>", span.Days, span.Hours, span.Minutes);
        }
        else
        {
            m_Txt_Time.text = "<color=#FFD73E>已结束</color>";
            m_RotateTimer.Stop();
        }
    }

    private void OnClickPetLook()
    {
        Manager<PetManager>.Instance.ShowPetTemplate(m_PetConfig.ETTEMPNO);
    }

    /// <summary>
    /// Returns quietly when the recharge config was not found at load; otherwise the tip carries
    /// the config's MagicShard, Rmb and Id with the stored uid.
    /// </summary>
    private void OnClickBuyPet()
    {
        if (m_RechargeConfig == null) return;
        RechargeTip tip = default(RechargeTip);
        tip.CommodityNum = m_RechargeConfig.MagicShard;
        tip.MoneyNum = m_RechargeConfig.Rmb;
        tip.ID = m_RechargeConfig.Id;
        tip.Type = RechargeTipType.lubiGiftBag;
        tip.Uid = m_Uid;
        Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, tip);
    }

    /// <summary>
    /// Stops and destroys the timer and clears the field, so a second call returns early.
    /// </summary>
    private void StopTimer()
    {
        if (m_RotateTimer == null) return;
        m_RotateTimer.Stop();
        m_RotateTimer.Destroy();
        m_RotateTimer = null;
    }
    /// <summary>
    /// Releases the timer and character entity created during show; the entity must exist, meaning
    /// OnShow ran before.
    /// </summary>
    protected override void OnDestroy()
    {
        StopTimer();
        m_CharacterEntity.Destroy();
        m_CharacterEntity = null;
        m_RechargeConfig = null;
    }

}
