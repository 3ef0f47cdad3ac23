/*
 * Child panel that lists rideable pets grouped by tribe, with tribe buttons on the left, pet
 * entries on the right and a preview of the player riding a chosen pet. OnShow first builds the
 * tribe-to-pet map from the ride config and the pet catalogue, then creates the tribe buttons and
 * simulates a click on the "all" page. Each page click sends a ride-list request for m_Uid and the
 * tribe. The matching Proto_SC_Pet_Ride reply, received through the PetManager event, updates the
 * visible entries. Button and entry widgets are cloned from template objects once and reused,
 * keyed by tribe and by list position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UButton = UnityEngine.UI.Button;
using UImage = UnityEngine.UI.Image;
using UText = TMPro.TextMeshProUGUI;
using UScrollview = UnityEngine.UI.ScrollRect;
using UAniamtor = UnityEngine.Animator;
using UObject = UnityEngine.Object;

using Proto;
using cfg;
using cfg.Pet;
using cfg.Other;
/// <summary>
/// 宠物骑乘表
/// </summary>
/// 
public class PetRideChildPanel : UIChild, IUIGeneral
{
    /// <summary>
    /// Prefab asset path returned by GetResPath for loading.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/petridechildpanel.prefab";
    public string GetResPath() { return RESPATH; }

	#region ////////////////////// 成员变量
    public ReferenceCollector collector;
	/// <summary>
	/// Template for tribe buttons; its GameObject is cloned, and it is never placed in m_LeftBtns
	/// itself.
	/// </summary>
	public Com_PetRaceButton m_Com_PetRaceButton;			//k_按钮容器
	public UnityEngine.UI.ScrollRect m_URollv_Left;			//k_左侧容器
	/// <summary>
	/// Pre-placed button for the "all" page, registered under key -1.
	/// </summary>
	public Com_PetRaceButton m_Com_PetRaceAll;			//*对象容器
	public UnityEngine.UI.ScrollRect m_URollv_Right;			//k_右侧容器
	/// <summary>
	/// Template cloned for each pet entry in the right list.
	/// </summary>
	public Com_PetRideItem m_Com_PetRideItem;			//*对象容器
	public GameObject m_Obj_View;			//k_展示
	public UnityEngine.UI.Button m_Btn_ViewBg;			//k_按钮
	public UText m_Txt_PetName;			//宠物名
	public Com_Character m_Com_Character;			//角色
	public TMPro.TextMeshProUGUI m_Txt_Notice;			//提示
	#endregion ////////////////////// 成员变量

    #region ////////////////////// private
    private string m_Uid;
    /// <summary>
    /// Tribe id to pets; key -1 holds every rideable pet.
    /// </summary>
    private Dictionary<int, List<EnemyCommBaseConfig>> ridePetConfig;
    private Dictionary<int, Com_PetRaceButton> m_LeftBtns;
    /// <summary>
    /// Pet entries keyed by their position in the current list, 0 to n-1.
    /// </summary>
    private Dictionary<int, Com_PetRideItem> m_PetRideItems;
    private Hotfix.Core.MEventHandle m_Handle;
    private UICharacterEntity mCharacterEntity;
    #endregion

    #region ////////////////////// init
    /// <summary>
    /// 初始化引用
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }
    /// <summary>
    /// 初始化引用
    /// </summary>
    /// <param name="collector"></param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // References are read by fixed index 0 to 9, which must match the prefab collector's
        // order.
        UnityEngine.Object[] objs = collector.ReferenceMap;
		this.m_Com_PetRaceButton = new Com_PetRaceButton();
		this.m_Com_PetRaceButton.InitGeneralObjects(objs[0] as ExportUI);
		m_URollv_Left = objs[1] as UnityEngine.UI.ScrollRect;			//k_左侧容器
		this.m_Com_PetRaceAll = new Com_PetRaceButton();
		this.m_Com_PetRaceAll.InitGeneralObjects(objs[2] as ExportUI);
		m_URollv_Right = objs[3] as UnityEngine.UI.ScrollRect;			//k_右侧容器
		this.m_Com_PetRideItem = new Com_PetRideItem();
		this.m_Com_PetRideItem.InitGeneralObjects(objs[4] as ExportUI);
		m_Obj_View = objs[5] as GameObject;			//k_展示
		m_Btn_ViewBg = objs[6] as UnityEngine.UI.Button;			//k_按钮
		m_Txt_PetName = objs[7] as UText;			//宠物名
		this.m_Com_Character = new Com_Character();
		this.m_Com_Character.InitGeneralObjects(objs[8] as ExportUI);
		m_Txt_Notice = objs[9] as TMPro.TextMeshProUGUI;			//提示
		
    }
    /// <summary>
    /// 清理引用
    /// </summary>
    public void ClearGeneralObjects()
    { collector = null;

        this.m_Com_PetRaceButton.ClearGeneralObjects();
		this.m_Com_PetRaceButton = null;
		m_URollv_Left = null;			//k_左侧容器
		this.m_Com_PetRaceAll.ClearGeneralObjects();
		this.m_Com_PetRaceAll = null;
		m_URollv_Right = null;			//k_右侧容器
		this.m_Com_PetRideItem.ClearGeneralObjects();
		this.m_Com_PetRideItem = null;
		m_Obj_View = null;			//k_展示
		m_Btn_ViewBg = null;			//k_按钮
		m_Txt_PetName = null;			//宠物名
		this.m_Com_Character.ClearGeneralObjects();
		this.m_Com_Character = null;
		m_Txt_Notice = null;			//提示
		
    }
    #endregion

    #region public
    public void Open(UIBase ui, Transform trans, string uid)
    {
        // The UID is stored before base.Open so it is ready when the panel shows and sends
        // requests.
        m_Uid = uid;
        base.Open(ui, trans);
    }
    #endregion //public

    protected override void OnShow()
    {
        mCharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        // The event handle is kept so OnDestroy can unsubscribe the same listener.
        m_Handle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);

        // Created before InitLeftPageBtn, because the simulated click there iterates this
        // dictionary.
        m_PetRideItems = new Dictionary<int, Com_PetRideItem>();
        m_Btn_ViewBg.onClick.AddListener(() =>
        {
            m_Obj_View.gameObject.SetActive(false);
        });
        // Order matters: the buttons are built from ridePetConfig, so it must be filled first.
        InitRidePet();
        InitLeftPageBtn();
    }

    protected override void OnDestroy()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        Manager<PetManager>.Instance.OnEvent.Remove(m_Handle);

        foreach (Com_PetRaceButton petRace in m_LeftBtns.Values)
        {
            petRace.ClearGeneralObjects();
        }
        m_LeftBtns.Clear();
        m_LeftBtns = null;

        foreach (Com_PetRideItem petRideItem in m_PetRideItems.Values)
        {
            petRideItem.ClearGeneralObjects();
        }
        m_PetRideItems.Clear();
        m_PetRideItems = null;
        // Reset so a later show starts on the "all" page.
        m_NowSelectTribe = -1;
    }

    public void OnUidChange(string uid)
    {
        m_Uid = uid;
        // Only the ride state is requested again for the current tribe; the pet list comes from
        // config and is not rebuilt.
        Manager<PetManager>.Instance.SendRidePetMsg("骑宠列表", m_Uid, m_NowSelectTribe);
    }

    /// <summary>
    /// 初始化骑乘宠物
    /// </summary>
    private void InitRidePet()
    {
        Dictionary<int, EnemyCommBaseConfig> EnemyData = Manager<PetManager>.Instance.EnemyData;
        ridePetConfig = new Dictionary<int, List<EnemyCommBaseConfig>>();
        // 针对全部图鉴，准备一个图鉴列表
        ridePetConfig.Add(-1, new List<EnemyCommBaseConfig>());

        List<PetRideConfig> PetRideConfigs = Manager<ConfigManager>.Instance.GetTbPetRideConfig().DataList;
        for (int i = 0; i < PetRideConfigs.Count; i++)
        {
            PetRideConfig petRideConfig = PetRideConfigs[i];

            // 获取图鉴宠物数据
            if (EnemyData.TryGetValue(petRideConfig.PetId, out var petConfig))
            {
                // 进行种族归类
                if (!ridePetConfig.ContainsKey(petConfig.ETTRIBE))
                {
                    ridePetConfig.Add(petConfig.ETTRIBE, new List<EnemyCommBaseConfig>());
                }

                // Each pet is added to its own tribe list and to the -1 list. Two pets of tribe 3
                // give ridePetConfig[3] two entries, and they also appear in ridePetConfig[-1].
                ridePetConfig[petConfig.ETTRIBE].Add(petConfig);
                ridePetConfig[-1].Add(petConfig);
            }
        }
    }

    /// <summary>
    /// k_初始化左边按钮
    /// </summary>
    private void InitLeftPageBtn()
    {
        m_LeftBtns = new Dictionary<int, Com_PetRaceButton>();
        // The pre-placed "all" button takes key -1, so the loop configures it instead of cloning a
        // new one.
        m_LeftBtns.Add(-1, m_Com_PetRaceAll);
        foreach (var kv in ridePetConfig)
        {
            int tribe = kv.Key;
            Com_PetRaceButton petRaceButton;
            if (!m_LeftBtns.ContainsKey(tribe))
            {
                petRaceButton = new Com_PetRaceButton();
                // Other tribes get a clone of the template button under the left scroll content.
                GameObject obj = UObject.Instantiate(m_Com_PetRaceButton.collector.gameObject, m_URollv_Left.content);
                petRaceButton.InitGeneralObjects(obj);
                m_LeftBtns.Add(tribe, petRaceButton);
            }
            else
            {
                petRaceButton = m_LeftBtns[tribe];
            }
            string content = tribe == -1 ? "全 部" : Manager<PetManager>.Instance.GetTribe(tribe);
            petRaceButton.SetData(content, tribe);

            petRaceButton.SetClickCallBack(OnClickPageBtn);
            petRaceButton.collector.gameObject.SetActive(true);
            if (tribe == -1)
            {
                // The "all" button is moved to the top of the list whatever the enumeration order.
                petRaceButton.collector.transform.SetAsFirstSibling();
            }
        }
        //进入界面模拟点击默认页
        m_LeftBtns[-1].button.onClick.Invoke();
    }

    /// <summary>
    /// Tribe of the page shown now; -1 means all.
    /// </summary>
    private int m_NowSelectTribe = -1;
    /// <summary>
    /// 点击种族按钮
    /// </summary>
    /// <param name="index"></param>
    private void OnClickPageBtn(int index)
    {
        Manager<PetManager>.Instance.SendRidePetMsg("骑宠列表", m_Uid, index);
        // The previous button is deselected only when the tribe changes; clicking the same tribe
        // again keeps it selected.
        if (m_NowSelectTribe != index)
        {
            m_LeftBtns[m_NowSelectTribe].SetSelected(false);
        }
        m_NowSelectTribe = index;

        // Every entry is hidden first, so entries beyond the new list's length stay hidden. After
        // an 8-pet page, a 5-pet page reuses entries 0 to 4 and leaves 5 to 7 hidden.
        foreach (Com_PetRideItem petRideItem in m_PetRideItems.Values)
        {
            petRideItem.SetHide();
        }
        List<EnemyCommBaseConfig> petConfigs = ridePetConfig[index];

        for (int i = 0; i < petConfigs.Count; i++)
        {
            int j = i;
            Com_PetRideItem petRideItem;
            // Entries are created only when the list is longer than any shown before; later pages
            // reuse them by position.
            if (!m_PetRideItems.ContainsKey(j))
            {
                petRideItem = new Com_PetRideItem();
                GameObject obj = UObject.Instantiate(m_Com_PetRideItem.collector.gameObject, m_URollv_Right.content);
                petRideItem.InitGeneralObjects(obj);
                m_PetRideItems.Add(j, petRideItem);
                petRideItem.SetAction(ClickViewCallback);
            }
            else
            {
                petRideItem = m_PetRideItems[j];
            }
            petRideItem.SetPetData(petConfigs[j]);
            petRideItem.collector.gameObject.SetActive(true);
        }
    }

    private void OnEvent(PET_TYPE_EVENT type, object obj)
    {
        if (type == PET_TYPE_EVENT.RIDE_PET_STATE)
        {
            Proto_SC_Pet_Ride info = obj as Proto_SC_Pet_Ride;
            // Replies for another role or a tribe no longer shown are dropped, so a late reply
            // cannot overwrite the current page.
            if (info.KUid != m_Uid || info.Tribe != m_NowSelectTribe) { return; }
            RefreshState(info);
        }
    }

    private void RefreshState(Proto_SC_Pet_Ride info)
    {
        // This indexing works because entries are added with consecutive keys from 0. Hidden
        // entries are skipped, so only the current page's pets get the state.
        for (int i = 0; i < m_PetRideItems.Count; i++)
        {
            if (m_PetRideItems[i].collector.gameObject.activeSelf)
            {
                m_PetRideItems[i].SetState(info);
            }
        }
    }

    /// <summary>
    /// 点击展示宠物
    /// </summary>
    /// <param name="petConfig"></param>
    private void ClickViewCallback(EnemyCommBaseConfig petConfig)
    {
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // The role's body is set before the mount, so the preview shows that role riding the
        // chosen pet.
        mCharacterEntity.UIDisplaySys.SetCharacter((uint)playerData.animationDataID);
        mCharacterEntity.UIDisplaySys.SetRide((uint)petConfig.ETIMGNUMBER);

        m_Txt_PetName.text = petConfig.ETNAME;

        List <RidePetSkinConfig> RideConfigs = Manager<ConfigManager>.Instance.GetTbRidePetSkinConfig().DataList;
        // Uses the first skin config whose Grano equals the pet's ETIMGNUMBER. If none match, the
        // notice keeps whatever text it had before.
        for (int i = 0; i < RideConfigs.Count; i++)
        {
            RidePetSkinConfig rideConfig = RideConfigs[i];
            if (rideConfig.Grano == petConfig.ETIMGNUMBER)
            {
                m_Txt_Notice.text = $"移动速度+{rideConfig.GoRun}%";
                break;
            }
        }

        // The preview stays open until the background button hides it.
        m_Obj_View.gameObject.SetActive(true);
    }
}
