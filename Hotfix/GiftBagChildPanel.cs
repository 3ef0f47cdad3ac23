/*
 * A gift-bag panel that sells one pet. It looks up a fixed activity entry and recharge entry,
 * shows the pet from the first reward, and counts down to the activity's end time. Open stores the
 * uid and loads both entries before the base Open. OnShow wires the buttons, builds the character
 * display and calls RefreshPetShow. RefreshPetShow fills the text, icons and model, then replaces
 * the countdown timer. OnDestroy releases that timer and the display.
 */
using System;
using cfg.Activity;
using cfg.Other;
using cfg.Pet;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class GiftBagChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/giftbagchildpanel.prefab";

    public ReferenceCollector collector;
    
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public CustomButton m_Btn_ViewPet;
    public Com_Race m_Com_Race;
    public Image m_Img_PetFire;
    public TMPro.TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetLand;
    public TMPro.TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetWater;
    public TMPro.TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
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
    public TMPro.TextMeshProUGUI m_Txt_Money;
    private string m_Uid;
    private RechargeConfig m_RechargeConfig;
    private ActivityConfig m_ActivityConfig;
    private EnemyCommBaseConfig m_PetConfig;
    private UICharacterEntity m_CharacterEntity;
    private Timer m_RotateTimer;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var childCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (childCollector != null)
        {
            InitGeneralObjects(childCollector);
        }
    }
    
    /// <summary>
    /// Binds fields by position in ReferenceMap, so indices 0 to 20 must match the prefab's
    /// collector order. Each `as` cast yields null if the slot holds another type. Indices 2, 11,
    /// 14 and 17 are wrapped in sub-components that bind their own children.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Name = objs[0] as TMPro.TextMeshProUGUI;
        m_Btn_ViewPet = objs[1] as CustomButton;
        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(objs[2] as ExportUI);
        m_Img_PetFire = objs[3] as Image;
        m_Txt_PetFireNum = objs[4] as TMPro.TextMeshProUGUI;
        m_Img_PetLand = objs[5] as Image;
        m_Txt_PetLandNum = objs[6] as TMPro.TextMeshProUGUI;
        m_Img_PetWater = objs[7] as Image;
        m_Txt_PetWaterNum = objs[8] as TMPro.TextMeshProUGUI;
        m_Img_PetWind = objs[9] as Image;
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
        m_Txt_Money = objs[20] as TMPro.TextMeshProUGUI;
    }

    /// <summary>
    /// Must run only after InitGeneralObjects, since it calls ClearGeneralObjects on the four
    /// sub-components before dropping them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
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
        m_Txt_Money = null;
    }
    
    /// <summary>
    /// Configs are loaded before the base Open so that the later refresh can read them.
    /// </summary>
    public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
    {
        m_Uid = uid;
        InitBasisData();
        Open(ui, trans);
    }


    /// <summary>
    /// A listener is added each time the panel shows. The character entity is created before
    /// RefreshPetShow because that method passes the model number to it.
    /// </summary>
    protected override void OnShow()
    {
        m_Btn_BuyPet.onClick.AddListener(OnClickBuyPet);
        m_Btn_ViewPet.onClick.AddListener(OnClickPetLook);
        m_CharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        RefreshPetShow();
    }

    /// <summary>
    /// Both lookups use fixed keys. If a key is absent, TryGetValue leaves the field null; only
    /// OnClickBuyPet checks for that.
    /// </summary>
    private void InitBasisData()
    {
        Manager<cfg.ConfigManager>.Instance.GetTbActivityConfig().DataMap.TryGetValue(25, out m_ActivityConfig);
        Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig().DataMap.TryGetValue(39,out m_RechargeConfig);
    }

    public void RefreshUI(Proto_SC_Activity info, string uid)
    {
        RefreshPetShow();
    }

    /// <summary>
    /// Both item widgets get the first reward. The pet config is then read back from the first
    /// widget's pet head, so this SetData must run before any field of m_PetConfig is used.
    /// </summary>
    public void RefreshPetShow()
    {
        m_Com_PetAndItem.SetData(m_RechargeConfig.Reward[0], Vector2.zero, false);
        m_Com_PetAndItem2.SetData(m_RechargeConfig.Reward[0], Vector2.zero, false);
        m_PetConfig = m_Com_PetAndItem.m_Com_PetHead.m_PetConfig;
        m_Txt_Name.text = m_PetConfig.ETNAME;
        m_Txt_PetName.text = m_PetConfig.ETNAME;
        m_Txt_Money.text = m_RechargeConfig.Rmb.ToString();
        m_Com_Race.SetData(m_PetConfig.ETTRIBE);
        m_CharacterEntity.SetData(m_PetConfig.ETIMGNUMBER, false);
        RefreshPetAttr(m_PetConfig.ETFIREAT,m_PetConfig.ETEARTHAT,m_PetConfig.ETWATERAT,m_PetConfig.ETWINDAT);
        // Sums the five base stats and adds 10. For example, 20+15+25+30+10 gives 100, which is
        // shown as 110.
        var gearNum = m_PetConfig.ETBASEVITAL + m_PetConfig.ETBASEMAGIC + m_PetConfig.ETBASEQUICK + m_PetConfig.ETBASESTR +
                      m_PetConfig.ETBASETGH + 10;
        m_Txt_GearNum.text = gearNum.ToString();
        m_Txt_GearNum2.text = gearNum.ToString();
        // Seconds left until Showend become days, hours and minutes, each padded to two digits.
        // For example, 93784 seconds gives 01, 02, 03.
        TimeSpan timeSpan = TimeSpan.FromSeconds(m_ActivityConfig.Showend - TimeManager.GetServerTime());
        m_Txt_Time.text = string.Format("<color=#FFD73E>{0:D2}天{1:D2}时{2:D2}分</color>", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
        // The old timer is destroyed first, so repeated refreshes keep at most one timer bound to
        // OnTimeCall.
        StopTimer();
        m_RotateTimer = Timer.Create(OnTimeCall, 1f, -1, false, 1);
        m_RotateTimer.Start();
    }

    /// <summary>
    /// Values are stored in tenths and shown divided by 10, so 35 shows as 3.5. A value of zero or
    /// less hides its icon and leaves its text unchanged.
    /// </summary>
    private void RefreshPetAttr(int fire, int land, int water, int wind)
    {
        if (fire > 0)
        {
            m_Txt_PetFireNum.text = string.Format("{0}", fire/10f);
        }
        if (land > 0)
        {
            m_Txt_PetLandNum.text = string.Format("{0}", land/10f);
        }
        if (wind > 0)
        {
            m_Txt_PetWindNum.text = string.Format("{0}", wind/10f);
        }
        if (water > 0)
        {
            m_Txt_PetWaterNum.text = string.Format("{0}", water/10f);
        }

        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
    }
    
    /// <summary>
    /// While Showend is still ahead, the countdown text is rebuilt with the same format used in
    /// RefreshPetShow. Once Showend is reached, fixed text is shown and the timer is stopped.
    /// </summary>
    private void OnTimeCall()
    {
        if (m_ActivityConfig.Showend > TimeManager.GetServerTime())
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds( m_ActivityConfig.Showend - TimeManager.GetServerTime());
            m_Txt_Time.text = string.Format("<color=#FFD73E>{0:D2}天{1:D2}时{2:D2}分</color>", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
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
    /// The tip carries the recharge entry's id, price and MagicShard count, typed as a gift bag,
    /// and goes to RechargeManager with the uid given to Open.
    /// </summary>
    private void OnClickBuyPet()
    {
        if (m_RechargeConfig == null) return;
        RechargeTip buyTip = new RechargeTip()
        {
            CommodityNum = m_RechargeConfig.MagicShard,
            MoneyNum = m_RechargeConfig.Rmb,
            ID = m_RechargeConfig.Id,
            Type = RechargeTipType.lubiGiftBag,
            Uid = m_Uid,
        };
        Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, buyTip);
    }
    
    /// <summary>
    /// Stops and destroys the timer and clears the field, so a second call does nothing.
    /// </summary>
    private void StopTimer()
    {
        if (m_RotateTimer == null)
            return;
        m_RotateTimer.Stop();
        m_RotateTimer.Destroy();
        m_RotateTimer = null;
    }

    /// <summary>
    /// Stops the countdown before the character display is destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        StopTimer();
        m_CharacterEntity.Destroy();
        m_CharacterEntity = null;
        m_RechargeConfig = null;
    }
}
