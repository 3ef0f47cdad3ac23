/*
 * Drives the pet collection window, in which a role turns an in-use pet into rewards, and hosts a
 * second tab with a store child panel. InitGeneralObjects binds widgets by fixed ReferenceMap
 * slot. Open stores the server's exchange data and role uid before showing the panel. OnShow wires
 * toggles, buttons and the reward scroll, then builds the pet list from PlayerDataHolder. A pet
 * appears only if it is in use and PetRewardMap has an entry for its Index; selecting it fills the
 * attribute bar and reward grid. Role switches from m_Com_Mulit, pet-data changes and PET_COLLECT
 * events all lead back into the same list rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;


public class PetCollectPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petcollectpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    /// <summary>
    /// 标签列表
    /// </summary>
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public GameObject m_Obj_CollectPanel;
    public CustomButton m_Btn_PetBook;
    public CustomButton m_Btn_WareHouse;
    public GameObject m_Obj_Show;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain1;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain2;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain3;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain4;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain5;
    public TextMeshProUGUI m_Txt_Notice;
    public LoopGridScroll m_GRoll_ScrollView;
    public Com_PetAndItem m_Com_PetAndItem;
    public Com_PetAttributeBar m_Com_PetAttributeBar;
    public CustomButton m_Btn_Submit;
    public Com_PetRefRandom m_Com_PetRefRandom;
    public Com_Empty m_Com_Empty;
    public Com_Currency m_Currency;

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
    /// Slots are read by position, so each index must match the prefab's ReferenceMap order. A slot
    /// of the wrong type becomes null through `as` rather than throwing. Each Com_ field gets a
    /// fresh wrapper initialised from the ExportUI in its slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs= collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_Obj_CollectPanel = objs[10] as GameObject;
        m_Btn_PetBook = objs[11] as CustomButton;
        m_Btn_WareHouse = objs[12] as CustomButton;
        m_Obj_Show = objs[13] as GameObject;
        m_Com_PetHeadBtn_PetMain1 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn_PetMain1.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_PetHeadBtn_PetMain2 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn_PetMain2.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_PetHeadBtn_PetMain3 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn_PetMain3.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_PetHeadBtn_PetMain4 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn_PetMain4.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_PetHeadBtn_PetMain5 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn_PetMain5.InitGeneralObjects(objs[18] as ExportUI);
        m_Txt_Notice = objs[19] as TextMeshProUGUI;
        m_GRoll_ScrollView = objs[20] as LoopGridScroll;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_PetAttributeBar = new Com_PetAttributeBar();
        m_Com_PetAttributeBar.InitGeneralObjects(objs[22] as ExportUI);
        m_Btn_Submit = objs[23] as CustomButton;
        m_Com_PetRefRandom = new Com_PetRefRandom();
        m_Com_PetRefRandom.InitGeneralObjects(objs[24] as ExportUI);
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[25] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[26] as ExportUI);

    }


    /// <summary>
    /// Calls ClearGeneralObjects on each wrapper before dropping it. A second call without a new
    /// InitGeneralObjects would throw, because the wrappers are already null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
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
        m_Obj_CollectPanel = null;
        m_Btn_PetBook = null;
        m_Btn_WareHouse = null;
        m_Obj_Show = null;
        m_Com_PetHeadBtn_PetMain1.ClearGeneralObjects();
        m_Com_PetHeadBtn_PetMain1 = null;
        m_Com_PetHeadBtn_PetMain2.ClearGeneralObjects();
        m_Com_PetHeadBtn_PetMain2 = null;
        m_Com_PetHeadBtn_PetMain3.ClearGeneralObjects();
        m_Com_PetHeadBtn_PetMain3 = null;
        m_Com_PetHeadBtn_PetMain4.ClearGeneralObjects();
        m_Com_PetHeadBtn_PetMain4 = null;
        m_Com_PetHeadBtn_PetMain5.ClearGeneralObjects();
        m_Com_PetHeadBtn_PetMain5 = null;
        m_Txt_Notice = null;
        m_GRoll_ScrollView = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;    
        m_Com_PetAttributeBar.ClearGeneralObjects();
        m_Com_PetAttributeBar = null;
        m_Btn_Submit = null;
        m_Com_PetRefRandom.ClearGeneralObjects();
        m_Com_PetRefRandom = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    public PetCollectPanel() : base(EUILayer.Bottom, EUIRepelType.PetTabUI, EUIRepelType.PetAttribute)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// True from Open until the end of OnShow. Any OnChangeUid arriving in that window skips the
    /// open-collection request, since OnShow's own refresh already covers it.
    /// </summary>
    private bool isOpen;
    /// <summary>
    /// The exchange data is handed to ShopManager before base.Open, so the store tab's page map is
    /// ready by the time it can be opened.
    /// </summary>
    public void Open(Proto_SC_PetRecycleExchange info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        Manager<ShopManager>.Instance.RefreshPetCollectStoreData(info);
        isOpen = true;
        base.Open();
    }
    /// <summary>
    /// mPetList keeps the five head buttons in slot order, which lets RefreshPetList map pet i to
    /// button i. OnPetDataChange(m_Uid) relies on m_Uid having been set in Open. It clears any
    /// selection and rebuilds the list. The notice text is replaced only when config entry 42
    /// exists.
    /// </summary>
    protected override void OnShow()
    {
        mAwardItemDict = new Dictionary<int, Com_PetAndItem>();
        mPetList = new Com_PetHeadBtn[] { m_Com_PetHeadBtn_PetMain1, m_Com_PetHeadBtn_PetMain2 ,m_Com_PetHeadBtn_PetMain3 ,m_Com_PetHeadBtn_PetMain4 ,m_Com_PetHeadBtn_PetMain5 };
        base.TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(OnEvent));
        m_Tog_Tab_1.onValueChanged.AddListener((ison) =>
        {
            OnClickCollectPage(ison);
        });
        m_Tog_Tab_2.onValueChanged.AddListener((ison) =>
        {
            OnClickStorePage(ison);
        });
        InitPetHeadBtn();
        PlayerDataHolder.OnPetDataChanged += OnPetDataChange;
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_PetBook.onClick.AddListener(OnClickPetBookBtn);
        m_Btn_WareHouse.onClick.AddListener(OnClickWareHouse);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        m_GRoll_ScrollView.OnCellValid= OnCellValid;
        OnPetDataChange(m_Uid);
        var tipsCfg = Manager<cfg.ConfigManager>.Instance.GetTbWindowsTipsConfig().GetOrDefault(42);
        if (tipsCfg != null)
        {
            m_Txt_Notice.text = tipsCfg.Msg;
        }
        m_Com_Mulit.Init(OnChangeUid, "",true);
        isOpen = false;
    }

    /// <summary>
    /// The static PlayerDataHolder event must be unsubscribed here. Otherwise it keeps a reference
    /// to this panel and later calls into fields that are now null. Award wrappers are cleared
    /// before the dictionary is dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChange;
        foreach (Com_PetAndItem v in mAwardItemDict.Values)
        {
            v.ClearGeneralObjects();
        }
        mAwardItemDict.Clear();
        mAwardItemDict= null;
        mCurrentPet= null;
        mCollectStorePanel= null;
        mShowAwardsData= null;
        isOpen = false;
    }


    /// <summary>
    /// Keeps the currency display on the chosen role. The collection data is re-requested only
    /// while the collect view is visible and the panel is not still opening. The store child is
    /// told about the change only if it exists and is not hidden; OnClickStorePage resyncs a hidden
    /// one when it is shown again.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        if (m_Obj_CollectPanel.activeSelf&& !isOpen)
        {
            Manager<PetManager>.Instance.SendPetCollectMsg("打开收藏界面",uid);
        }
        if (mCollectStorePanel?.isHided==false)
        {
            mCollectStorePanel.OnChangeUid(uid);
        }
    }

    private void OnClickPetBookBtn()
    {
        UIManager.GetUIPanel<PetBookPanel>().Open();
    }

    /// <summary>
    /// Remaining month-card time is MonthCardTime minus server time. For example, 500 - 800 = -300,
    /// which shows the month-card prompt with Close as its callback and stops. The OpenBankFromPet
    /// flag is set before the warehouse request is sent.
    /// </summary>
    private void OnClickWareHouse()
    {
        var role = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        var monthTime = role.MonthCardTime - TimeManager.GetServerTime();
        if (monthTime<=0)
        {
            var notify= "该角色尚未开通月卡功能，无法使用随身银行仓库";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(1, notify, Close);
            return;
        }
        Manager<RoleManager>.Instance.OpenBankFromPet = true;
        Manager<ActivityManager>.Instance.SendActivity("远程个人宠物仓库", m_Uid, 0, 19);
    }

    private Com_PetHeadBtn[] mPetList;
    /// <summary>
    /// com is declared inside the loop, so each listener captures its own button. Only switching on
    /// a button whose pet is in use changes the selection; switching off is ignored.
    /// </summary>
    private void InitPetHeadBtn()
    {
        for (int i = 0; i < mPetList.Length; i++)
        {
            var com = mPetList[i];
            com.Toggle.onValueChanged.AddListener((ison) =>
            {
                if (ison&& com.Info!=null&&com.Info.useFlag ==1)
                {
                    mCurrentPet = com.Info;
                    RefreshPetData();
                }
            });
        }
    }

    /// <summary>
    /// A slot is shown only for a pet that is non-null, in use and present in PetRewardMap. Every
    /// other slot is hidden. While no pet is selected, each qualifying slot's toggle is switched
    /// on; once its listener sets mCurrentPet, later slots leave the selection alone. Example: pets
    /// [A ok, B unused, C ok] show slots 0 and 2, num = 2, so the show area appears and the empty
    /// view is hidden.
    /// </summary>
    private void RefreshPetList()
    {
        var list= PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        int num = 0;
        for (int i = 0; i < list.Count; i++)
        {
            var info = list[i];
            var com = mPetList[i];
            var show = false;
            if (info!=null && info.useFlag == 1 && m_Info.PetRewardMap.ContainsKey(info.data.Index))
            {
                show = true;
                com.SetData(info);
                num++;
                if (mCurrentPet==null)
                {
                    com.Toggle.IsOn = true;
                }
            }
            com.collector.gameObject.SetActive(show);
        }
        m_Obj_Show.SetActive(num>0);
        m_Com_Empty.collector.gameObject.SetActive(num  <= 0);
    }

    /// <summary>
    /// When PetRewardMap has no entry for the pet, TryGetValue sets mShowAwardsData to its default
    /// and the grid is not reloaded.
    /// </summary>
    private void RefreshPetData()
    {
        m_Com_PetAttributeBar.SetData(mCurrentPet.data);
        if (m_Info.PetRewardMap.TryGetValue(mCurrentPet.data.Index, out mShowAwardsData))
        {
            m_GRoll_ScrollView.Load(mShowAwardsData.List.Count);
        }
    }
    /// <summary>
    /// Rejects the request when no pet is chosen or the pet still has equipment. Otherwise it asks
    /// for confirmation, and CollectPetCallback sends the request with the pet's Index. The
    /// server's answer returns through OnEvent as PET_COLLECT.
    /// </summary>
    private void OnClickSubmit()
    {
        if (mCurrentPet == null)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要收藏的宠物");
            return;

        }
        if (mCurrentPet.PetEquipDic.Count>0)
        {
            Manager<NotifyManager>.Instance.Tip("穿戴装备的宠物不可收藏哦~");
            return;
        }
        var msg = "确定要收藏该宠物吗，<color=#FF7E56>收藏后该宠物会消失</color>，并获得丰富的收藏奖励";
        Manager<NotifyManager>.Instance.ShowMessageBox(msg, "收藏提交",CollectPetCallback);
    }

    private void CollectPetCallback()
    {
        Manager<PetManager>.Instance.SendPetCollectMsg("收藏宠物", m_Uid, mCurrentPet.data.Index);
    }

    /// <summary>
    /// Events for other roles are ignored. Clearing mCurrentPet first lets RefreshPetList select
    /// the first shown pet again.
    /// </summary>
    private void OnPetDataChange(string uid)
    {
        if (uid==m_Uid)
        {
            mCurrentPet = null;
            RefreshPetList();
        }
    }

    private Dictionary<int, Com_PetAndItem> mAwardItemDict;
    private Proto_AwardList mShowAwardsData;
    /// <summary>
    /// The grid reuses cell objects. Wrappers are therefore cached by GameObject instance id and
    /// created once per object, then rebound to reward entry index on each call.
    /// </summary>
    private void OnCellValid(int index, GameObject obj)
    {
        var key = obj.GetInstanceID();
        Com_PetAndItem com;
        if (mAwardItemDict.ContainsKey(key))
        {
            com = mAwardItemDict[key];
        }
        else
        {
            com = new Com_PetAndItem();
            com.InitGeneralObjects(obj);
            mAwardItemDict.Add(key, com);
        }
        var info = mShowAwardsData.List[index];
        com.SetData(info.Tp, info.Id, info.Count);
    }



    private PetCollectStoreChildPanel mCollectStorePanel;
    private Proto_SC_PetRecycleExchange m_Info;
    private string m_Uid;
    private PetData mCurrentPet;

    #region 
    /// <summary>
    /// Hides the store child if it was ever created, shows the collect view and requests fresh
    /// collection data for the current role.
    /// </summary>
    private void OnClickCollectPage(bool ison)
    {
        if (ison)
        {
            mCollectStorePanel?.SetHide(true);
            m_Obj_CollectPanel.SetActive(true);
            Manager<PetManager>.Instance.SendPetCollectMsg("打开收藏界面", m_Uid);
        }
    }

    /// <summary>
    /// The store child is created on first use, parented under m_Obj_Default with the current uid.
    /// Later visits unhide it and push m_Uid again, because role changes are not forwarded while it
    /// is hidden.
    /// </summary>
    private void OnClickStorePage(bool ison)
    {
        if (ison)
        {
            m_Obj_CollectPanel.SetActive(false);
            if (mCollectStorePanel==null)
            {
                mCollectStorePanel = UIManager.GetChildPanel<PetCollectStoreChildPanel>();
                mCollectStorePanel.Open(this, m_Obj_Default.transform,m_Uid);
            }
            else
            {
                mCollectStorePanel.SetHide(false);
                mCollectStorePanel.OnChangeUid(m_Uid);
            }
        }
    }

    /// <summary>
    /// Only PET_COLLECT is handled. Its payload replaces m_Info, so the following rebuild filters
    /// pets against the new reward map.
    /// </summary>
    private void OnEvent(PET_TYPE_EVENT type, object arg2)
    {
        if (type == PET_TYPE_EVENT.PET_COLLECT)
        {
            m_Info = arg2 as Proto_SC_PetRecycleExchange;
            OnPetDataChange(m_Uid);
        }
    }
    #endregion
}
