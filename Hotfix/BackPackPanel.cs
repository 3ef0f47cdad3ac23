/*
 * Runs the bag window with two working tabs: the backpack child view and a warehouse child panel
 * that is created on demand. The selected player uid lives in m_Uid. When the multi-role selector
 * changes it, the new uid goes to the currency bar and to whichever tab is on. The warehouse tab
 * is gated on the player's month card time. On the first visit it sends an activity request, and a
 * later call to OpenWareHouse() creates the ChildWareHousePanel under m_Obj_Default. OTHER_EQUIP
 * item events update the pet experience potion slot inside the backpack child.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BackPackPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/backpackpanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Background;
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
    public ChildBackPackPanel m_ChildBackPackPanel;
    public Com_Currency m_Currency;
    private ChildWareHousePanel m_ChildWH;
    private string m_Uid;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// The order of ReferenceMap entries must match the prefab. Entries 9, 11 and 12 are nested
    /// ExportUI objects that get their own wrapper instances, and ClearGeneralObjects clears those
    /// wrappers before dropping them.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var _objs = collector.ReferenceMap;
        m_Btn_Background = _objs[0] as Button;
        m_Btn_Close = _objs[1] as CustomButton;
        m_Txt_Title = _objs[2] as TextMeshProUGUI;
        m_Obj_TabList = _objs[3] as GameObject;
        m_Tog_Tab_1 = _objs[4] as CustomToggle;
        m_Tog_Tab_2 = _objs[5] as CustomToggle;
        m_Tog_Tab_3 = _objs[6] as CustomToggle;
        m_Tog_Tab_4 = _objs[7] as CustomToggle;
        m_Tog_Tab_5 = _objs[8] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(_objs[9] as ExportUI);
        m_Obj_Default = _objs[10] as GameObject;
        m_ChildBackPackPanel = new ChildBackPackPanel();
        m_ChildBackPackPanel.InitGeneralObjects(_objs[11] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(_objs[12] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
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
        m_ChildBackPackPanel.ClearGeneralObjects();
        m_ChildBackPackPanel = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    public BackPackPanel() : base(EUILayer.Center, (EUIRepelType)60, EUIRepelType.HideAll)
    {
        customRepelGroupId = 511;
    }
    /// <summary>
    /// True only after OpenWareHouse() has created the warehouse child; OnDestroy resets it to
    /// false.
    /// </summary>
    public bool IsWHReady => m_ChildWH != null;

    protected override void OnShow()
    {
        // Starts from the globally selected player; the selector can change it later through
        // OnChangeUid.
        m_Uid = PlayerDataHolder.SelectPlayerUid;
        base.TrustEventHandle(ItemManager.Instance.OnEvent.Add(OnEvent));
        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        // Each handler acts only when its toggle turns on and ignores false. Tabs 3 to 5 get no
        // handler here.
        m_Tog_Tab_1.onValueChanged.AddListener((bool ison) => { OpenBackPack(ison); });
        m_Tog_Tab_2.onValueChanged.AddListener((bool ison) => { OpenWareHouse(ison); });
        m_Com_Mulit.Init(OnChangeUid);
    }

    protected override void OnDestroy()
    {
        m_ChildWH = null;
        // Resets the flag that OpenWareHouse(bool) sets, so it does not outlive this panel.
        RoleManager.Instance.OpenBankFromBag = false;
    }
    private void OnEvent(ITEM_TYPE_EVENT rType, object rObj)
    {
        if (rType == ITEM_TYPE_EVENT.OTHER_EQUIP)
        {
            var _data = (OtherEquipStruct)rObj;
            // Fetching data and equipping share one path: a usable item fills the slot and is
            // stored as the potion, and anything else shows the empty default icon.
            if (_data.type == "获取数据" || _data.type == "穿戴装备")
            {
                if (_data.itemData != null && _data.itemData.UseFlag)
                {
                    m_ChildBackPackPanel.m_Com_other.SetData(_data.itemData);
                    m_ChildBackPackPanel.m_petExpPotion = _data.itemData;
                }
                else
                {
                    m_ChildBackPackPanel.m_petExpPotion = null;
                    m_ChildBackPackPanel.m_Com_other.m_Img_Icon.enabled = true;
                    m_ChildBackPackPanel.m_Com_other.SetQualityBg(-2);
                    m_ChildBackPackPanel.m_Com_other.m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/BagResource/jyd.png",
                    null, false).SetNativeSize();
                    m_ChildBackPackPanel.m_Com_other.m_Img_Icon.gameObject.SetActive(true);
                    m_ChildBackPackPanel.m_Com_other.m_Img_Label.gameObject.SetActive(false);
                }
            }
            else if(_data.type == "卸下装备")
            {
                // Unequipping always resets the slot to the same empty default visuals as the
                // no-item case above.
                m_ChildBackPackPanel.m_petExpPotion = null;
                m_ChildBackPackPanel.m_Com_other.m_Img_Icon.enabled = true;
                m_ChildBackPackPanel.m_Com_other.m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/BagResource/jyd.png",
                null, false).SetNativeSize();
                m_ChildBackPackPanel.m_Com_other.SetQualityBg(-2);
                m_ChildBackPackPanel.m_Com_other.m_Img_Icon.gameObject.SetActive(true);
                m_ChildBackPackPanel.m_Com_other.m_Img_Label.gameObject.SetActive(false);
            }
        }
    }
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        // Only the tab that is currently on is refreshed; the warehouse is skipped if it has not
        // been created yet.
        if (m_Tog_Tab_1.isOn) m_ChildBackPackPanel.OnChangeUid(uid);
        else if (m_Tog_Tab_2.isOn && m_ChildWH != null)
        {
            // An expired month card (expiry at or before server time) shows the prompt and asks
            // the selector to return to its previous choice. By this point, m_Uid and the currency
            // bar have already taken the new uid, but the warehouse has not.
            if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
            {
                string type = "该角色尚未开通月卡功能，无法使用随身银行仓库";
                ActivityManager.Instance.ShowActiveMonthCard(1, type, this.Close);
                m_Com_Mulit.ReturnLastSelect();
                return;
            }
            m_ChildWH.OnChangeUid(uid);
        }
    }

    private void OpenCallback()
    {
        SetHide(false);
    }
    private void OpenBackPack(bool ison)
    {
        if (ison)
        {
            m_ChildBackPackPanel.collector.gameObject.SetActive(true);
            m_ChildBackPackPanel.OnChangeUid(m_Uid);
            if (m_ChildWH != null && !m_ChildWH.isHided) m_ChildWH.SetHide(true);
        }
    }

    private void OpenWareHouse(bool ison)
    {
        if (ison)
        {
            // Same month card check as OnChangeUid. On failure the tabs are flipped back without
            // firing their listeners, so OpenBackPack does not run again and the backpack view
            // stays as it was.
            if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
            {
                string type = "您尚未开通月卡功能，无法使用随身银行仓库";
                ActivityManager.Instance.ShowActiveMonthCard(1, type, this.Close);
                m_Tog_Tab_1.SetIsOnWithoutInvoke(true);
                m_Tog_Tab_2.SetIsOnWithoutInvoke(false);
                return;
            }
            RoleManager.Instance.OpenBankFromBag = true;
            // The first visit only sends the activity request, and the child panel is made later
            // by OpenWareHouse(). Later visits unhide the existing child and give it the current
            // uid.
            if (m_ChildWH == null)
            {
                ActivityManager.Instance.SendActivity("远程个人道具仓库", m_Uid, 0, 19);
            }
            else
            {
                m_ChildWH.SetHide(false);
                m_ChildWH.OnChangeUid(m_Uid);
            }
            // The backpack view is hidden in both branches, even before the warehouse child
            // exists.
            m_ChildBackPackPanel.collector.gameObject.SetActive(false);
        }
    }

    public void OpenWareHouse()
    {
        // The guard makes sure repeated calls create only one child; it is parented under
        // m_Obj_Default and opened for the current uid.
        if (m_ChildWH == null)
        {
            m_ChildWH = UIManager.GetChildPanel<ChildWareHousePanel>();
            m_ChildWH.Open(this, m_Obj_Default.transform, m_Uid);
        }
    }
}
