/*
 * Runs the middle panel: a mail button with unread count and periodic swing, a red-packet button,
 * a button that requests an HP or MP pool refill, and the embedded joystick. OnShow registers
 * handlers on the family, role, battle and red-dot managers, plus input drag and release. The role
 * and red-dot handlers set hpMpNeedCharge and showMail. Entering battle hides the mail and refill
 * buttons, and leaving battle restores them from those flags. Update accumulates time while mail
 * is pending and starts a swing every few seconds, and OnDestroy unhooks input and resets that
 * state.
 */
using cfg;
using DG.Tweening;
using Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 模型自动生成，请勿修改此文件
/// </summary>
public class MiddleBtnsPanel : UIPanel, IUIGeneral
{
	#region Collector

	public ReferenceCollector collector;
	public RectTransform m_Tran_Main;
	public CustomButton m_Btn_Mail;
	public TMPro.TextMeshProUGUI m_Txt_MailNum;
	public CustomButton m_Btn_HpMp;
	public CustomButton m_Btn_RedPacket;
	public Com_Joystick m_Com_Joystick;
	
	public const string RESPATH = "assets/res/prefabs/ui/panels/middlebtnspanel/middlebtnspanel.prefab";
	
	#endregion

	#region Ctor

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		var cte = collectorObj.GetComponent<ReferenceCollector>();
		if (cte != null)
		{
			InitGeneralObjects(cte);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var data = collector.ReferenceMap;
		m_Tran_Main = data[0] as RectTransform;
		m_Btn_Mail = data[1] as CustomButton;
		m_Txt_MailNum = data[2] as TMPro.TextMeshProUGUI;
		m_Btn_HpMp = data[3] as CustomButton;
		m_Btn_RedPacket = data[4] as CustomButton;
		m_Com_Joystick = new Com_Joystick();
		// Index 5 is the joystick's exported UI, wrapped in a Com_Joystick that reads its own
		// references.
		m_Com_Joystick.InitGeneralObjects(data[5] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Tran_Main = null;
		m_Btn_Mail = null;
		m_Txt_MailNum = null;
		m_Btn_HpMp = null;
		m_Btn_RedPacket = null;
		m_Com_Joystick.ClearGeneralObjects();
		m_Com_Joystick = null;
	}

	/// <summary>
	/// Seconds between mail swings while mail is pending.
	/// </summary>
	private readonly float duration = 3f;
	/// <summary>
	/// One swing is half this to +angle, the full value to -angle, then half back: 0.05 + 0.1 +
	/// 0.05 = 0.2 s.
	/// </summary>
	private readonly float singleDuration = 0.1f;
	private readonly float swingAngle = 20f;
	/// <summary>
	/// Loops per shake, so one shake lasts 4 × 0.2 = 0.8 s.
	/// </summary>
	private readonly int swingTimes = 4;
	/// <summary>
	/// Pool request type sent by OnClickHpMp, set from the player's buff data.
	/// </summary>
	private string hpMpType = "";

	private Sequence mailSwingSequence;
	
	public MiddleBtnsPanel():base(EUILayer.UnderBottom,EUIRepelType.ByLayer,EUIRepelType.CustomAll)
	{
		// The custom repel group is bit 8, which is 256.
		customRepelGroupId = 1 << 8;
	}

	protected override void OnShow()
	{
		TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnRedPacketEvent));
		TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnRoleMgsCallback));
		TrustEventHandle(Manager<BattleManager>.Instance.OnEvent.Add(OnBattleEventCallback));
		TrustEventHandle(Manager<RedDotManager>.Instance.ChatRedPointEvent.Add(OnRedPointEvent));
		m_Btn_RedPacket.onClick.AddListener(OnClickRedPacketBtn);
		m_Btn_Mail.onClick.AddListener(OnClickMail);
		m_Btn_HpMp.onClick.AddListener(OnClickHpMp);
		// Input handlers added here are removed in OnDestroy.
		Manager<InputManager>.Instance.OnDrage += OnDrage;
		Manager<InputManager>.Instance.OnClickUp += OnClickUp;
		
		if (AppManager.NeedsMainUIScale())
		{
			m_Tran_Main.localScale = AppManager.ScaleUI;
		}

		// Turned off again in OnDestroy; Update below drives the mail swing timer.
		NeedUpdate = true;
	}




	protected override void OnDestroy()
	{
		Manager<InputManager>.Instance.OnDrage -= OnDrage;
		Manager<InputManager>.Instance.OnClickUp -= OnClickUp;
		showMail = false;
		timeRecord = 0;
		// Stops any running swing before the panel goes away.
		mailSwingSequence?.Kill();
		mailSwingSequence = null;
		NeedUpdate = false;
		//获血瓶子设置
		hpMpType = "";
		hpMpNeedCharge = false;
	}

	#endregion
	
	#region Callback
	//占位中心UI有其他原生UI通知占位
	protected override void OnCustomCancelRepel()
	{
		SetActive(true);
	}

	protected override void OnCustomRepel()
	{
		SetActive(false);
	}
	
	void OnRedPacketEvent(FamilyEventType type, object obj)
	{
		if (type == FamilyEventType.RedPacket)
		{
			var spRecord = Manager<FamilyManager>.Instance.m_RedPacketRecord;
			// The button is visible exactly while at least one red-packet record exists.
			var show = spRecord.Count > 0;
			m_Btn_RedPacket.gameObject.SetActive(show);
		}
	}

	void OnClickRedPacketBtn()
	{
		var spRecord = Manager<FamilyManager>.Instance.m_RedPacketRecord;
		if (spRecord.Count > 0)
		{
			//只取首个红包
			foreach (var v in spRecord.Values)
			{
				UIManager.GetUIPanel<RedPacketPanel>().Open(v);
				break;
			}
		}
	}
	
	void OnRoleMgsCallback(ROLE_TYPE_EVENT type, object _obj)
	{
		switch (type)
		{
			case ROLE_TYPE_EVENT.GAME_ENTER:
				// Entering the game drops stale red packets and hides both buttons until later
				// events show them again.
				Manager<FamilyManager>.Instance.m_RedPacketRecord.Clear();
				m_Btn_RedPacket.gameObject.SetActive(false);
				m_Btn_Mail.gameObject.SetActive(false);
				break;
			case ROLE_TYPE_EVENT.APPLY_INFO:
				UIManager.GetUIPanel<ApplyConfirmPanel>().Open((ApplyInfo)_obj);
				break;
			case ROLE_TYPE_EVENT.PLAYER_BUFF:
				var uid = (string)_obj;
				//只处理自己
				if (uid != PlayerDataHolder.MainPlayerUid)
				{
					break;
				}

				Proto_SC_PlayerBuff playerBuff;
				// Only buff data of type 玩家BUFF数据 is used; otherwise the refill flag keeps its
				// previous value.
				if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(uid, out playerBuff)&&playerBuff.Type=="玩家BUFF数据")
				{
					// HP is checked first, and MP only when HP needs no refill, so HP wins when
					// both are low. For example, HpStatus true with HpfpHp below HpPoolValueTips
					// sets the HP request type and skips MP.
					if (playerBuff.HpStatus)
					{
						hpMpNeedCharge = playerBuff.HpfpHp<ConfigManager.Instance.GetTbCommonConfig().HpPoolValueTips;
						hpMpType = "获取血池道具";
					}
					else
					{
						hpMpNeedCharge = false;
					}
					if (!hpMpNeedCharge&&playerBuff.FpStatus)
					{
						hpMpNeedCharge = playerBuff.HpfpFp<ConfigManager.Instance.GetTbCommonConfig().MpPoolValueTips;
						hpMpType = "获取魔池道具";
					}else if (!hpMpNeedCharge&&!playerBuff.FpStatus)
					{
						hpMpNeedCharge = false;
					}
					

					// In battle only the flag is stored; OUT_BATTEL applies it later.
					if (!BattleDataHolder.IsInBattle)
					{
						m_Btn_HpMp.gameObject.SetActive(hpMpNeedCharge);
					}
				}


				break;
		}
	}
	
	private void OnBattleEventCallback(BATTLE_TYPE_EVENT type, object obj)
	{
		switch (type)
		{
			case BATTLE_TYPE_EVENT.ENTER_BATTEL:
				// Entering battle releases an active joystick, which also stops its walk.
				m_Com_Joystick.Hide();
				m_Btn_Mail.gameObject.SetActive(false);
				m_Btn_HpMp.gameObject.SetActive(false);

				break;
			case BATTLE_TYPE_EVENT.OUT_BATTEL:
				m_Btn_Mail.gameObject.SetActive(showMail);
				m_Btn_HpMp.gameObject.SetActive(hpMpNeedCharge);
				break;
		}
	}

	/// <summary>
	/// With the joystick on (system settings), a drag on the map shows it where the press began and
	/// steers the player; later frames of the same drag move its handle.
	/// </summary>
	private void OnDrage(Vector2 startPos, Vector2 endPos)
	{
		// Drags are ignored while the joystick setting is off.
		if (!GameConfig.systemConfig.joystickSwitch)
			return;
		// isJoystickMoving tells whether this drag has already started the joystick. It stays true
		// until one frame after release, so a new press in that frame only moves the handle.
		if (MonoSingleton<MapManager>.instance.isJoystickMoving)
			m_Com_Joystick.OnDrag(endPos);
		else
			m_Com_Joystick.SetAlive(startPos, endPos);
	}

	private void OnClickUp(Vector2 upPos)
	{
		// Every release calls Hide, which does nothing unless a drag is active.
		m_Com_Joystick.Hide();
	}
	
	private void OnClickMail()
	{
		UIManager.GetUIPanel<FriendPanel>().OpenMail(PlayerDataHolder.MainPlayerUid);
	}

	private bool showMail;
	private float timeRecord;
	private bool hpMpNeedCharge;
	void OnRedPointEvent(CHAT_REDPOINT_TYPE type)
	{
		if (type == CHAT_REDPOINT_TYPE.MAIL)
		{
			if (RedDotManager.Instance.mailRedPointStatus.TryGetValue(PlayerDataHolder.MainPlayerUid,out var mailRedDict))
			{
				showMail = mailRedDict.Count > 0;
				// The dot and the count text follow the number of unread mail entries for the main
				// player.
				m_Btn_Mail.transform.Find("dot").gameObject.SetActive(showMail);
				m_Txt_MailNum.text = mailRedDict.Count.ToString();
			}
			else
			{
				// With no entry for the player there is no mail; the dot and count text keep their
				// last state.
				showMail = false;
			}

			if (!BattleDataHolder.IsInBattle)
			{
				m_Btn_Mail.gameObject.SetActive(showMail);
			}
		}
	}

	void MailShake()
	{
		if (!showMail) return;
		// The swing rotates the child named back, so the button's own rect stays put.
		var backTran = m_Btn_Mail.transform.Find("back").rectTransform();
		mailSwingSequence = DOTween.Sequence();
		mailSwingSequence.Append(backTran.DOLocalRotate(new Vector3(0, 0, swingAngle), singleDuration/2));
		mailSwingSequence.Append(backTran.DOLocalRotate(new Vector3(0, 0, -swingAngle), singleDuration));
		mailSwingSequence.Append(backTran.DOLocalRotate(Vector3.zero, singleDuration/2));
		mailSwingSequence.SetLoops(swingTimes);
	}

	protected override void Update()
	{
		if (showMail)
		{
			// Time accumulates only while mail is pending. After 3 s it triggers a shake and
			// restarts, which at 60 fps is about every 180 frames.
			timeRecord+=Time.deltaTime;
			if (timeRecord > duration)
			{
				MailShake();
				timeRecord = 0;
			}
		}
	}

	void OnClickHpMp()
	{
		// Sends whichever pool type OnRoleMgsCallback last stored, for the selected player's uid.
		Manager<RoleManager>.Instance.SendHpFp(hpMpType,PlayerDataHolder.SelectPlayerUid,0);
	}

	#endregion

}
