/*
 * Shows up to five roles' boss-suppression entries next to two price options for buying time.
 * OnShow builds fixed lists of the five role slots and two price slots, reads role data and buy
 * prices from BossManager, wires clicks, then renders prices, the price highlight and the role
 * slots. Each role slot's selection is a 0/1 toggle kept in m_RoleSelectDic, and the chosen price
 * is m_SelectMoneyIdx. Changing the price re-renders the role slots, which also recreates the
 * Timer that calls OnTimeCall; OnDestroy stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cfg;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class SuppressBossPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/boss/suppressboss/suppressbosspanel.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Main;
    public TextMeshProUGUI m_Txt_Title;
    public SuppressBossItem m_SuppressBossItem1;
    public SuppressBossItem m_SuppressBossItem2;
    public SuppressBossItem m_SuppressBossItem3;
    public SuppressBossItem m_SuppressBossItem4;
    public SuppressBossItem m_SuppressBossItem5;
    public TextMeshProUGUI m_Txt_HintDesc;
    public SuppressMoneyItem m_SuppressMoneyItem1;
    public SuppressMoneyItem m_SuppressMoneyItem2;
    public CustomButton m_Btn_Buy;
    public CustomButton m_Btn_Suppress;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_HelpDesc;
    /// <summary>
    /// Index into m_BuyPriceLst and m_SuppressMoneyItemLst. It starts at 0 and is reset to 0 in
    /// OnDestroy. m_BuyPriceLst must have an entry at this index whenever any role is shown.
    /// </summary>
    private int m_SelectMoneyIdx;
    private List<Award_s> m_BuyPriceLst;
    /// <summary>
    /// Maps slot index to a selection flag of 0 or 1; InitEvent gives every slot a key.
    /// </summary>
    private Dictionary<int, int> m_RoleSelectDic;
    private List<SuppressBossItem> m_SuppressBossItemLst;
    private List<SuppressMoneyItem> m_SuppressMoneyItemLst;
    /// <summary>
    /// Role entries from BossManager. Slot i shows entry i, and there may be fewer than five.
    /// </summary>
    private List<RoleSuppressBossData> m_RoleSuppressBossDatas;
    /// <summary>
    /// Handle of the running timer; null when none exists.
    /// </summary>
    private Timer m_RotateTimer;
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
    /// Positional binding whose index order must match the prefab's collector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Obj_Main = objs[0] as GameObject;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_SuppressBossItem1 = new SuppressBossItem();
        m_SuppressBossItem1.InitGeneralObjects(objs[2] as ExportUI);
        m_SuppressBossItem2 = new SuppressBossItem();
        m_SuppressBossItem2.InitGeneralObjects(objs[3] as ExportUI);
        m_SuppressBossItem3 = new SuppressBossItem();
        m_SuppressBossItem3.InitGeneralObjects(objs[4] as ExportUI);
        m_SuppressBossItem4 = new SuppressBossItem();
        m_SuppressBossItem4.InitGeneralObjects(objs[5] as ExportUI);
        m_SuppressBossItem5 = new SuppressBossItem();
        m_SuppressBossItem5.InitGeneralObjects(objs[6] as ExportUI);
        m_Txt_HintDesc = objs[7] as TMPro.TextMeshProUGUI;
        m_SuppressMoneyItem1 = new SuppressMoneyItem();
        m_SuppressMoneyItem1.InitGeneralObjects(objs[8] as ExportUI);
        m_SuppressMoneyItem2 = new SuppressMoneyItem();
        m_SuppressMoneyItem2.InitGeneralObjects(objs[9] as ExportUI);
        m_Btn_Buy = objs[10] as CustomButton;
        m_Btn_Suppress = objs[11] as CustomButton;
        m_Btn_Close = objs[12] as CustomButton;
        m_Txt_HelpDesc = objs[13] as TMPro.TextMeshProUGUI;
        
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        m_Txt_Title = null;
        m_SuppressBossItem1.ClearGeneralObjects();
        m_SuppressBossItem1 = null;
        m_SuppressBossItem2.ClearGeneralObjects();
        m_SuppressBossItem2 = null;
        m_SuppressBossItem3.ClearGeneralObjects();
        m_SuppressBossItem3 = null;
        m_SuppressBossItem4.ClearGeneralObjects();
        m_SuppressBossItem4 = null;
        m_SuppressBossItem5.ClearGeneralObjects();
        m_SuppressBossItem5 = null;
        m_Txt_HintDesc = null;
        m_SuppressMoneyItem1.ClearGeneralObjects();
        m_SuppressMoneyItem1 = null;
        m_SuppressMoneyItem2.ClearGeneralObjects();
        m_SuppressMoneyItem2 = null;
        m_Btn_Buy = null;
        m_Btn_Suppress = null;
        m_Btn_Close = null;
        m_Txt_HelpDesc = null;
    }
    public SuppressBossPanel() : base(EUILayer.Popup, EUIRepelType.Group, EUIRepelType.Group)
    {
    }

    public void Open(int num)
    {
        Open();
    }
    /// <summary>
    /// Role data is fetched before InitEvent, because InitEvent calls OnClickRole, which checks
    /// indices against the role count.
    /// </summary>
    protected override void OnShow()
    {
        m_RoleSelectDic = new Dictionary<int, int>();
        m_SuppressMoneyItemLst = new List<SuppressMoneyItem>()
        {
            m_SuppressMoneyItem1,
            m_SuppressMoneyItem2,
        };
        m_SuppressBossItemLst = new List<SuppressBossItem>()
        {
            m_SuppressBossItem1,
            m_SuppressBossItem2,
            m_SuppressBossItem3,
            m_SuppressBossItem4,
            m_SuppressBossItem5,
        };
        m_RoleSuppressBossDatas = Manager<BossManager>.Instance.GetRoleData();
        m_BuyPriceLst = Manager<BossManager>.Instance.GetBuyPriceLst();
        InitEvent();
        InitBasisShow();
        RefreshMoneyShow();
        RefreshRoleShow();
    }
    private void InitEvent()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Buy.onClick.AddListener(OnClickBuyTime);
        m_Btn_Suppress.onClick.AddListener(OnClickSuppress);
        // Each slot gets key 0, and OnClickRole then toggles it. Slots with role data therefore
        // start selected, while empty slots stay 0 because OnClickRole returns early for them.
        // With 3 roles, slots 0–2 start at 1 and slots 3–4 stay at 0.
        for (int i = 0; i < m_SuppressBossItemLst.Count; i++)
        {
            // Local copy so each click lambda captures its own slot index.
            var index = i;
            var item = m_SuppressBossItemLst[i];
            if (!m_RoleSelectDic.ContainsKey(index))
            {
                m_RoleSelectDic[index] = 0;
            }
            OnClickRole(index);
            item.m_Btn_Bg.onClick.AddListener (()=>
            {
                OnClickRole(index);
            });
        }
        for (int i = 0; i < m_SuppressMoneyItemLst.Count; i++)
        {
            var index = i;
            m_SuppressMoneyItemLst[i].m_Btn_Buy.onClick.AddListener (()=>
            {
                OnClickMoneySelect(index);
            });
        }
    }

    /// <summary>
    /// Fills price slot i from m_BuyPriceLst[i], so the price list must not be longer than the two
    /// price slots.
    /// </summary>
    private void InitBasisShow()
    {
        for (int i = 0; i < m_BuyPriceLst.Count; i++)
        {
            var data = m_BuyPriceLst[i];
            m_SuppressMoneyItemLst[i].m_Com_ExpendItem.SetData(data.Type,data.Id,data.Count,"#5BA028");
        }
    }

    /// <summary>
    /// Highlights the slot matching m_SelectMoneyIdx; only indices 0 and 1 have a slot.
    /// </summary>
    private void RefreshMoneyShow()
    {
        m_SuppressMoneyItemLst[0].m_Obj_Select.SetActive(m_SelectMoneyIdx == 0);
        m_SuppressMoneyItemLst[1].m_Obj_Select.SetActive(m_SelectMoneyIdx == 1);
    }
    /// <summary>
    /// Slots at or past the role count show Root1. Slots with data show Root2 with name, level and
    /// head icon. With 2 roles, slots 0–1 show Root2 and slots 2–4 show Root1. The old timer is
    /// then stopped before a new one is created, and OnTimeCall runs once immediately.
    /// </summary>
    private void RefreshRoleShow()
    {
        var num = m_RoleSuppressBossDatas.Count;
        for (int i = 0; i < m_SuppressBossItemLst.Count; i++)
        {
            var item = m_SuppressBossItemLst[i];
            item.m_Obj_Root1.SetActive(i >= num);
            item.m_Obj_Root2.SetActive(i < num);
            if (i < num)
            {
                var data = m_RoleSuppressBossDatas[i];
                item.m_Txt_Name.text = data.PlayerData.name;
                var tBuyData = m_BuyPriceLst[m_SelectMoneyIdx];
                item.m_Txt_Level.text = data.PlayerData.level.ToString();
                // The head icon id is derived from the avatar id through RoleManager before being
                // set on the image.
                var headId = Manager<RoleManager>.Instance.GetHeadidByAnimId((int)data.PlayerData.avatarID);
                Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(item.m_Img_Head, (uint)headId);
            }
        }
        
        StopTimer();
        OnTimeCall();
        m_RotateTimer = Timer.Create(this.OnTimeCall, 1, -1, false, 1);
        m_RotateTimer.Start();
    }

    private void OnTimeCall()
    {
        for (int i = 0; i < m_RoleSuppressBossDatas.Count; i++)
        {
            var item = m_SuppressBossItemLst[i];
            var data = m_RoleSuppressBossDatas[i];
            var tBuyData = m_BuyPriceLst[m_SelectMoneyIdx];
        }
    }

    /// <summary>
    /// Ignores slots without role data. Otherwise it flips the flag with 1 - value (0 becomes 1, 1
    /// becomes 0) and shows the select marker while it is 1.
    /// </summary>
    private void OnClickRole(int idx)
    {
        if (idx >= m_RoleSuppressBossDatas.Count)
        {
            return;
        }
        if (!m_RoleSelectDic.ContainsKey(idx))
        {
            m_RoleSelectDic[idx] = 0;
        }
        m_RoleSelectDic[idx] = 1 - m_RoleSelectDic[idx];
        m_SuppressBossItemLst[idx].m_Obj_Select.SetActive(m_RoleSelectDic[idx] == 1);
    }

    /// <summary>
    /// Re-renders the role slots, which restarts the timer, before updating the price highlights.
    /// </summary>
    private void OnClickMoneySelect(int type)
    {
        m_SelectMoneyIdx = type;
        RefreshRoleShow();
        RefreshMoneyShow();
    }
    /// <summary>
    /// Counts selected roles; with none selected, it shows a tip and returns.
    /// </summary>
    private void OnClickBuyTime()
    {
        var num = 0;
        foreach (var kv in m_RoleSelectDic)
        {
            if (kv.Value != 0)
            {
                num += 1;
            }
        }
        if (num == 0)
        {
            Manager<NotifyManager>.Instance.Tip("请选择需要购买时间的角色！");
            return;
        }
    }

    private void RequestBuyTime()
    {
        foreach (var kv in m_RoleSelectDic)
        {
            if (kv.Value != 0)
            {
                var data = m_RoleSuppressBossDatas[kv.Key];
            }
        }
    }
    private void OnClickSuppress()
    {
        var roleName = "";
        for (var i = 0; i < m_RoleSuppressBossDatas.Count; i++)
        {
            var data = m_RoleSuppressBossDatas[i];
        }
        // An empty roleName closes the panel; a non-empty one opens SuppressBossHintPanel with a
        // message naming that role.
        if (roleName.Length == 0)
        {
            var mapId = MonoSingleton<GameManagerHotfix>.instance.mapProcesser.CurMapId;
            Close();
            return;
        }
        var taskDesc = $"<color=#FFD73E>{roleName}</color>没有讨伐时间无法挑战BOSS";
        UIManager.GetUIPanel<SuppressBossHintPanel>().Open(0, taskDesc, expenDesc: "你将花费");
    }
    /// <summary>
    /// Does nothing when no timer exists. Otherwise it stops and destroys the timer and clears the
    /// field so RefreshRoleShow can create a new one.
    /// </summary>
    private void StopTimer()
    {
        if (m_RotateTimer == null)
        {
            return;
        }
        m_RotateTimer.Stop();
        m_RotateTimer.Destroy();
        m_RotateTimer = null;
    }
    /// <summary>
    /// Drops the per-show lists and stops the timer. OnShow rebuilds all of them, so the panel can
    /// be shown again.
    /// </summary>
    protected override void OnDestroy()
    {
        m_SelectMoneyIdx = 0;
        m_BuyPriceLst = null;
        m_RoleSelectDic = null;
        m_SuppressBossItemLst = null;
        m_SuppressMoneyItemLst = null;
        m_RoleSuppressBossDatas = null;
        StopTimer();
    }

}
