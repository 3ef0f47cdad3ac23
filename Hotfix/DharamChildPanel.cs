/*
 * Activity child panel that advertises one recharge offer and counts down to the activity's end.
 * Open keeps the uid and loads fixed activity, recharge and item config entries before the base
 * Open. OnShow wires the buy button, builds the character display and calls RefreshPetShow, which
 * fills the reward, name, price and countdown and restarts a one-second timer. OnTimeCall updates
 * the countdown until Showend passes, then shows the ended text and stops. OnDestroy stops the
 * timer and destroys the character entity.
 */
using System;
using cfg;
using cfg.Activity;
using cfg.Item;
using cfg.Other;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DharamChildPanel : UIChild, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/dharamchildpanel.prefab";

	public ReferenceCollector collector;

	public Com_PetAnimator m_Com_PetAnimator;

	public TextMeshProUGUI m_Txt_ItemName;

	public Com_PetAndItem m_Com_PetAndItem;

	public TextMeshProUGUI m_Txt_Time;

	public CustomButton m_Btn_BuyItem;

	public TextMeshProUGUI m_Txt_Money;

	private string m_Uid;

	private RechargeConfig m_RechargeConfig;

	private ActivityConfig m_ActivityConfig;

	private ItemConfig m_ItemConfig;

	private UICharacterEntity m_CharacterEntity;

	private Timer m_RotateTimer;

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/activitypanel/dharamchildpanel.prefab";
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
		if (component != null)
		{
			InitGeneralObjects(component);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		m_Com_PetAnimator = new Com_PetAnimator();
		m_Com_PetAnimator.InitGeneralObjects(referenceMap[0] as ExportUI);
		m_Txt_ItemName = referenceMap[1] as TextMeshProUGUI;
		m_Com_PetAndItem = new Com_PetAndItem();
		m_Com_PetAndItem.InitGeneralObjects(referenceMap[2] as ExportUI);
		m_Txt_Time = referenceMap[3] as TextMeshProUGUI;
		m_Btn_BuyItem = referenceMap[4] as CustomButton;
		m_Txt_Money = referenceMap[5] as TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Com_PetAnimator.ClearGeneralObjects();
		m_Com_PetAnimator = null;
		m_Txt_ItemName = null;
		m_Com_PetAndItem.ClearGeneralObjects();
		m_Com_PetAndItem = null;
		m_Txt_Time = null;
		m_Btn_BuyItem = null;
		m_Txt_Money = null;
	}

	/// <summary>
	/// Of the arguments, only uid is kept here. InitBasisData must run before the base Open,
	/// because OnShow reads the configs it loads.
	/// </summary>
	public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
	{
		m_Uid = uid;
		InitBasisData();
		Open(ui, trans);
	}

	protected override void OnShow()
	{
		m_Btn_BuyItem.onClick.AddListener(OnClickBuyItem);
		m_CharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
		RefreshPetShow();
	}

	private void InitBasisData()
	{
		// TryGetValue leaves the field null when the key is absent. The next lines need the
		// recharge entry to exist and hold at least one reward.
		Manager<ConfigManager>.Instance.GetTbActivityConfig().DataMap.TryGetValue(26, out m_ActivityConfig);
		Manager<ConfigManager>.Instance.GetTbRechargeConfig().DataMap.TryGetValue(40, out m_RechargeConfig);
		m_ItemConfig = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(m_RechargeConfig.Reward[0].Id);
	}

	/// <summary>
	/// Its arguments are not read; it only redraws from the already-loaded configs.
	/// </summary>
	public void RefreshUI(Proto_SC_Activity info, string uid)
	{
		RefreshPetShow();
	}

	public void RefreshPetShow()
	{
		m_Com_PetAndItem.SetData(m_RechargeConfig.Reward[0]);
		m_Txt_ItemName.text = m_ItemConfig.Secretname;
		m_CharacterEntity.SetData(120053, isAwake: false);
		m_Txt_Money.text = m_RechargeConfig.Rmb.ToString();
		// The remaining seconds are split into days, hours and minutes. For example, 90061 seconds
		// gives 01, 01 and 01 with two-digit padding, and leftover seconds are dropped.
		TimeSpan timeSpan = TimeSpan.FromSeconds(m_ActivityConfig.Showend - TimeManager.GetServerTime());
		m_Txt_Time.text = $"<color=#FFD73E>{timeSpan.Days:D2}天{timeSpan.Hours:D2}时{timeSpan.Minutes:D2}分</color>";
		// Stopping any earlier timer first keeps repeated refreshes from leaving several timers
		// updating the same text.
		StopTimer();
		// Ticks every second; OnTimeCall stops it once the end time has passed.
		m_RotateTimer = Timer.Create(OnTimeCall, 1f, -1);
		m_RotateTimer.Start();
	}

	private void OnTimeCall()
	{
		// While time remains it recomputes the same countdown text; at or after Showend it shows
		// the ended text and stops the timer.
		if (m_ActivityConfig.Showend > TimeManager.GetServerTime())
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(m_ActivityConfig.Showend - TimeManager.GetServerTime());
			m_Txt_Time.text = $"<color=#FFD73E>{timeSpan.Days:D2}天{timeSpan.Hours:D2}时{timeSpan.Minutes:D2}分</color>";
		}
		else
		{
			m_Txt_Time.text = "<color=#FFD73E>已结束</color>";
			m_RotateTimer.Stop();
		}
	}

	/// <summary>
	/// Builds the recharge request from the recharge config plus the stored uid and sends it
	/// through RechargeManager. Nothing is sent if the config failed to load.
	/// </summary>
	private void OnClickBuyItem()
	{
		if (m_RechargeConfig == null)
		{
			return;
		}
		RechargeTip tip = default(RechargeTip);
		tip.CommodityNum = m_RechargeConfig.MagicShard;
		tip.MoneyNum = m_RechargeConfig.Rmb;
		tip.ID = m_RechargeConfig.Id;
		tip.Type = RechargeTipType.lubiGiftBag;
		tip.Uid = m_Uid;
		Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, tip);
	}

	/// <summary>
	/// Stops and destroys the timer, then nulls it, so calling this again or from OnDestroy is
	/// harmless.
	/// </summary>
	private void StopTimer()
	{
		if (m_RotateTimer != null)
		{
			m_RotateTimer.Stop();
			m_RotateTimer.Destroy();
			m_RotateTimer = null;
		}
	}

	protected override void OnDestroy()
	{
		StopTimer();
		m_CharacterEntity.Destroy();
		m_CharacterEntity = null;
		m_RechargeConfig = null;
	}
}
