/*
 * Drives the halo cultivation panel. On show it subscribes to EffectCultivateManager events, binds
 * the buttons, and loads a recycled scroll list with one cell per entry in the manager's
 * EffectDatas. It also builds a character preview. The selected list index (m_LastPageIdx) picks
 * the EffectData that RefreshEffectCultivate draws into the preview halo, the cost item row and
 * the attribute list. Activate, upgrade and equip/unequip each send their request only from inside
 * a confirm box callback. The panel redraws when the manager raises REFRESH_VIEW.
 * InitGeneralObjects must run before OnShow, because every handler reads the fields it fills.
 */
using cfg;
using Hotfix;
using Hotfix.Core;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EffectCultivatePanel : UIPanel, IUIGeneral
{

    #region UI相关
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectcultivate/effectcultivatepanel.prefab";

    //ReferenceCollector脚本界面
    public ReferenceCollector collector;
    //光环特效
    public LoopGridScroll m_GRoll_EffectLst;
    public TextMeshProUGUI m_Txt_EffectName;
    //光环属性
    public TextMeshProUGUI m_Txt_PropDesc;
    public ScrollRect m_Rollv_PropLst;
    public Com_TaskAwardItem m_Com_TaskAwardItem;
    public CustomButton m_Btn_TotalAttribute1;
    public CustomButton m_Btn_TotalAttribute2;
    public TextMeshProUGUI m_Txt_CoinDesc;
    public Com_UICharacterDisplay m_Com_UICharacterDisplay;
    public TextMeshProUGUI m_Txt_AttributeName;
    public TextMeshProUGUI m_Txt_Lv;
    public LoopGridScroll m_GRoll_AttributeLst;
    public CustomButton m_Btn_Upgrade;
    public TextMeshProUGUI m_Txt_Upgrade;
    public CustomButton m_Btn_Use;
    public TextMeshProUGUI m_Txt_UseDesc;
    public CustomButton m_Btn_Activate;
    public TextMeshProUGUI m_Txt_Access;
    public CustomButton m_Btn_Close;

    /// <summary>
    /// If the object has no ReferenceCollector, nothing is bound and every field keeps its previous
    /// value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slots are read by fixed position, so this order must match the reference order stored in
        // the prefab's collector. Slots 4 and 8 are ExportUI sub-components, and each gets its own
        // wrapper object.
        Object[] objArr = collector.ReferenceMap;
        m_GRoll_EffectLst = objArr[0] as LoopGridScroll;
        m_Txt_EffectName = objArr[1] as TextMeshProUGUI;
        m_Txt_PropDesc = objArr[2] as TextMeshProUGUI;
        m_Rollv_PropLst = objArr[3] as ScrollRect;
        m_Com_TaskAwardItem = new Com_TaskAwardItem();
        m_Com_TaskAwardItem.InitGeneralObjects(objArr[4] as ExportUI);
        m_Btn_TotalAttribute1 = objArr[5] as CustomButton;
        m_Btn_TotalAttribute2 = objArr[6] as CustomButton;
        m_Txt_CoinDesc = objArr[7] as TextMeshProUGUI;
        m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
        m_Com_UICharacterDisplay.InitGeneralObjects(objArr[8] as ExportUI);
        m_Txt_AttributeName = objArr[9] as TextMeshProUGUI;
        m_Txt_Lv = objArr[10] as TextMeshProUGUI;
        m_GRoll_AttributeLst = objArr[11] as LoopGridScroll;
        m_Btn_Upgrade = objArr[12] as CustomButton;
        m_Txt_Upgrade = objArr[13] as TextMeshProUGUI;
        m_Btn_Use = objArr[14] as CustomButton;
        m_Txt_UseDesc = objArr[15] as TextMeshProUGUI;
        m_Btn_Activate = objArr[16] as CustomButton;
        m_Txt_Access = objArr[17] as TextMeshProUGUI;
        m_Btn_Close = objArr[18] as CustomButton;
    }
    /// <summary>
    /// Sub-component wrappers are cleared before they are dropped. Calling this before
    /// InitGeneralObjects throws, because those wrappers are still null then.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_GRoll_EffectLst = null;
        m_Txt_EffectName = null;
        m_Txt_PropDesc = null;
        m_Rollv_PropLst = null;
        m_Com_TaskAwardItem.ClearGeneralObjects();
        m_Com_TaskAwardItem = null;
        m_Btn_TotalAttribute1 = null;
        m_Btn_TotalAttribute2 = null;
        m_Txt_CoinDesc = null;
        m_Com_UICharacterDisplay.ClearGeneralObjects();
        m_Com_UICharacterDisplay = null;
        m_Txt_AttributeName = null;
        m_Txt_Lv = null;
        m_GRoll_AttributeLst = null;
        m_Btn_Upgrade = null;
        m_Txt_Upgrade = null;
        m_Btn_Use = null;
        m_Txt_UseDesc = null;
        m_Btn_Activate = null;
        m_Txt_Access = null;
        m_Btn_Close = null;
    }
    #endregion

    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// The repel flags are OR-ed together, so the enum is used as a flag set; the body then sets a
    /// custom repel group id.
    /// </summary>
    public EffectCultivatePanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.BgClickRepel
        | EUIRepelType.OtherTouchRepel | EUIRepelType.StackRepel | EUIRepelType.DownToUpRepel | EUIRepelType.BackClickRepel, 0)
    {
        this.customRepelGroupId = 511;
    }
    /// <summary>
    /// Instance id of the list cell currently shown as selected. 0 means none is recorded yet, and
    /// the first refreshed cell claims it.
    /// </summary>
    private int m_LastInsId = 0;
    /// <summary>
    /// Index into m_Manager.EffectDatas of the selected halo. It starts at 0, so the first halo is
    /// shown on open.
    /// </summary>
    private int m_LastPageIdx = 0;
    private MEventHandle m_Mevent = null;
    private EffectCultivateManager m_Manager = null;
    private EffectCultivateItem m_LastItem = null;
    /// <summary>
    /// Cell wrappers are keyed by GameObject instance id, so a recycled cell reuses its wrapper
    /// instead of binding again.
    /// </summary>
    private Dictionary<int, EffectCultivateItem> m_EffectDic = null;
    private Dictionary<int, EffectAttributeItem> m_EffectAttDic = null;
    private UICharacterDisplay m_HoleAnim = null;
    /// <summary>
    /// 当前光环数据
    /// </summary>
    private EffectData m_CurEffectData = null;
    /// <summary>
    /// Attribute rows of the current halo, read by position in OnRefreshAttItem.
    /// </summary>
    private List<AttributeData> m_CurAttributeData = null;
    /// <summary>
    /// Cost item cells cloned from the template cell. They are kept and only hidden between
    /// refreshes.
    /// </summary>
    private List<Com_TaskAwardItem> m_ItemList = null;
    /// <summary>
    /// m_Manager and the collections are set first because InitBasisBind reads
    /// m_Manager.EffectDatas and hands OnRefreshItem to the list. RefreshEffectCultivate comes last
    /// because it needs m_HoleAnim, which InitBasisBind creates.
    /// </summary>
    protected override void OnShow()
    {
        m_Mevent = Manager<EffectCultivateManager>.Instance.OnEvent.Add(OnEvent);
        m_Manager = Manager<EffectCultivateManager>.Instance;
        m_EffectDic = new Dictionary<int, EffectCultivateItem>();
        m_EffectAttDic = new Dictionary<int, EffectAttributeItem>();
        m_ItemList = new List<Com_TaskAwardItem>();

        InitBasisBind();
        InitBasisShow();
        RefreshEffectCultivate();
    }
    private void InitBasisBind()
    {
        m_Btn_Close.onClick.AddListener(this.Close);
        m_Btn_TotalAttribute1.onClick.AddListener(OnOpenAttributePanel);
        m_Btn_TotalAttribute2.onClick.AddListener(OnOpenAttributePanel);
        m_Btn_Upgrade.onClick.AddListener(OnClickUpgrade);
        m_Btn_Use.onClick.AddListener(OnClickUse);
        m_Btn_Activate.onClick.AddListener(OnClickActivate);
        m_GRoll_EffectLst.OnCellValid = OnRefreshItem;
        m_GRoll_EffectLst.Load(m_Manager.EffectDatas.Count, 0);

        // The attribute list only gets its callback here. RefreshAttributeShow loads it once the
        // current halo's rows are known.
        m_GRoll_AttributeLst.OnCellValid = OnRefreshAttItem;

        m_HoleAnim = UICharacterDisplay.Create(m_Com_UICharacterDisplay);
    }
    /// <summary>
    /// Shows the selected player's model. The out luaPath from the animation config goes to
    /// SetCharacter, and the returned flag switches the outline on or off.
    /// </summary>
    private void InitBasisShow()
    {
        PlayerData PlayerDatas = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
        string luaPath = "";
        bool isHQ = EntityFactory.GetPlayerAniMatConfig((int)PlayerDatas.animationDataID, out luaPath);
        m_HoleAnim.SetCharacter(PlayerDatas.animationDataID, 0u, 0u, luaPath);
        m_HoleAnim.SetOutline(isHQ);
        m_HoleAnim.PlayIdle(Direction.RightDown);
    }
    /// <summary>
    /// Only REFRESH_VIEW redraws; every other event type is ignored.
    /// </summary>
    private void OnEvent(EFFECT_TYPE_EVENT type, object _obj)
    {
        if (type == EFFECT_TYPE_EVENT.REFRESH_VIEW)
        {
            RefreshEffectCultivate();
        }
    }
    /// <summary>
    /// index is the position in EffectDatas; obj may be a recycled cell that showed another entry
    /// before.
    /// </summary>
    private void OnRefreshItem(int index, GameObject obj)
    {
        int insId = obj.GetInstanceID();
        EffectCultivateItem item = null;
        EffectData data = m_Manager.EffectDatas[index];
        if (m_EffectDic.ContainsKey(insId))
        {
            item = m_EffectDic[insId];
            // The recycled cell's old listener is removed, so a click does not also fire a handler
            // bound to the index it showed before.
            item.m_Btn_Select.onClick.RemoveAllListeners();
        }
        else
        {
            item = new EffectCultivateItem();
            item.InitGeneralObjects(obj);
            m_EffectDic.Add(insId, item);
        }

        // The first cell refreshed while nothing is recorded becomes the tracked selected cell,
        // which gives OnClickEffectHalo a cell to deselect.
        if (m_LastInsId == 0)
        {
            m_LastInsId = insId;
        }

        // Highlight follows the data index, not the cell, so a recycled cell looks selected only
        // while it shows the selected entry.
        item.m_Obj_Select.SetActive(m_LastPageIdx == index);
        item.m_Txt_EffectName.text = data.RoleHaloConfig.Name;
        item.m_Txt_SelectName.text = data.RoleHaloConfig.Name;
        item.m_Btn_Select.onClick.AddListener(() => { OnClickEffectHalo(index, insId); });
    }
    private void OnRefreshAttItem(int index, GameObject obj)
    {
        int insId = obj.GetInstanceID();
        EffectAttributeItem item = null;
        if (m_EffectAttDic.ContainsKey(insId))
        {
            item = m_EffectAttDic[insId];
        }
        else
        {
            item = new EffectAttributeItem();
            item.InitGeneralObjects(obj);
            m_EffectAttDic.Add(insId, item);
        }
        AttributeData attrData = m_CurAttributeData[index];
        item.m_Obj_MinusIcon.SetActive(false);
        // NextAttNum of -1 means there is no next value; both the add icon and the next-value text
        // are hidden then.
        item.m_Obj_AddIcon.SetActive(attrData.NextAttNum != -1);
        item.m_Txt_NextAttribute.gameObject.SetActive(attrData.NextAttNum != -1);
        // isPercent picks the format. With CurAttNum 5 and NextAttNum 8 the texts are "+5%" and
        // "8%" for a percent attribute, else "+5" and "8".
        string attrName = Manager<PlayerManager>.Instance.GetAttrName(attrData.AttName, out bool isPercent);
        if (isPercent)
        {
            item.m_Txt_CurAttribute.text = string.Format("{0}<color=#5BA028>+{1}%</color>", attrName, attrData.CurAttNum);
            item.m_Txt_NextAttribute.text = string.Format("{0}%", attrData.NextAttNum);
        }
        else
        {
            item.m_Txt_CurAttribute.text = string.Format("{0}<color=#5BA028>+{1}</color>", attrName, attrData.CurAttNum);
            item.m_Txt_NextAttribute.text = attrData.NextAttNum + "";
        }
    }
    private void RefreshEffectCultivate()
    {
        // m_LastPageIdx must lie inside EffectDatas; an empty list throws here.
        m_CurEffectData = m_Manager.EffectDatas[m_LastPageIdx];
        RefreshRoleShow();
        RefreshAttributeShow();
    }
    private void RefreshRoleShow()
    {
        m_HoleAnim.SetHalo(m_CurEffectData.Proto_RoleHaloData.Grano);
        // CurLv 0 means the halo is not activated yet. One of two total-attribute buttons is shown
        // by state, and both open the same panel.
        m_Btn_TotalAttribute1.gameObject.SetActive(m_CurEffectData.CurLv == 0);
        m_Btn_TotalAttribute2.gameObject.SetActive(m_CurEffectData.CurLv != 0);
        m_Txt_EffectName.text = m_CurEffectData.RoleHaloConfig.Name;
        m_Txt_PropDesc.text = m_CurEffectData.CurLv == 0 ? "激活道具" : "升级道具";
        // Full level is reached when CurLv is at least the number of level configs. For example,
        // with 5 level entries and CurLv 5, the upgrade button is greyed and both texts show the
        // full-level label.
        if (m_CurEffectData.CurLv >= m_CurEffectData.RoleHaloLevelConfig.Count)
        {
            m_Txt_PropDesc.text = "已满级";
            m_Txt_Upgrade.text = "已满级";
            m_Btn_Upgrade.SetGray();
        }
        else
        {
            m_Btn_Upgrade.SetNormal();
            m_Txt_Upgrade.text = "升级";
        }
        // All pooled cells are hidden first. Then only as many as the cost list needs are shown
        // again, so leftovers from a longer list stay hidden.
        foreach (Com_TaskAwardItem item in m_ItemList)
        {
            item.collector.gameObject.SetActive(false);
        }
        List<Award_s> lst = m_CurEffectData.GetConsumePropLst();
        for (int i = 0; i < lst.Count; i++)
        {
            Award_s award = lst[i];
            Com_TaskAwardItem item = null;
            if (m_ItemList.Count > i)
            {
                item = m_ItemList[i];
            }
            else
            {
                item = new Com_TaskAwardItem();
                // New cells are cloned from the template under the scroll content. The template
                // itself is not in m_ItemList, so the hide loop never touches it.
                GameObject go = Object.Instantiate(m_Com_TaskAwardItem.collector.gameObject, m_Rollv_PropLst.content);
                item.InitGeneralObjects(go);
                m_ItemList.Add(item);
            }
            item.m_Com_PetAndItem.SetData(award);
            item.collector.gameObject.SetActive(true);
        }
    }
    private void RefreshAttributeShow()
    {
        // Shows the number of level entries, which is the top level. It is only visible while
        // CurLv is 0, next to the access text and the full-level attribute title.
        m_Txt_Lv.text = string.Format("Lv:{0}", m_CurEffectData.RoleHaloLevelConfig.Count);
        m_Txt_Access.text = "获取途径:" + m_CurEffectData.RoleHaloConfig.Memo;
        m_Txt_AttributeName.text = m_CurEffectData.CurLv == 0 ? "满级属性" : "当前属性";
        m_Txt_Access.gameObject.SetActive(m_CurEffectData.CurLv == 0);
        m_Txt_Lv.gameObject.SetActive(m_CurEffectData.CurLv == 0);
        m_Btn_Upgrade.gameObject.SetActive(m_CurEffectData.CurLv != 0);
        m_Btn_Use.gameObject.SetActive(m_CurEffectData.CurLv != 0);
        m_Btn_Activate.gameObject.SetActive(m_CurEffectData.CurLv == 0);
        // The same test as in OnClickUse decides whether the button reads as unequip or equip.
        bool isUse = m_Manager.Proto_SC_Frame.HaloUseIndex == m_CurEffectData.Proto_RoleHaloData.Id;
        m_Txt_UseDesc.text = isUse ? "解除" : "佩戴";

        m_CurAttributeData = m_CurEffectData.GetAttributeData();
        // The attribute list is 228 high before activation and 258 after it, with a fixed width of
        // 237.
        m_GRoll_AttributeLst.GetComponent<RectTransform>().sizeDelta = new Vector2(237, m_CurEffectData.CurLv == 0 ? 228 : 258);
        m_GRoll_AttributeLst.Load(m_CurAttributeData.Count, 0);
    }
    /// <summary>
    /// code is the clicked cell's instance id. The old highlighted cell is turned off if it is
    /// still known, the new index and cell are stored, and the whole view is redrawn.
    /// </summary>
    private void OnClickEffectHalo(int pageIdx,int code)
    {
        if (m_EffectDic.ContainsKey(m_LastInsId))
            m_EffectDic[m_LastInsId].m_Obj_Select.SetActive(false);

        m_LastInsId = code;
        m_LastPageIdx = pageIdx;
        // No key check here; code came from OnRefreshItem, which adds that key before binding the
        // click.
        m_EffectDic[m_LastInsId].m_Obj_Select.SetActive(true);
        RefreshEffectCultivate();
    }
    /// <summary>
    /// 使用
    /// </summary>
    private void OnClickUse()
    {
        // Chooses the prompt and request type from whether this halo's Id equals the frame's
        // HaloUseIndex. uid and itemId are copied before the box opens, so the callback sends the
        // values from click time.
        string title = "是否装备光环显示?";
        string requestType = "装备角色光环";
        if (m_Manager.Proto_SC_Frame.HaloUseIndex == m_CurEffectData.Proto_RoleHaloData.Id)
        {
            title = "是否取消光环显示?";
            requestType = "卸下角色光环";
        }
        //请求
        string uid = m_Manager.Proto_SC_Frame.KUid;
        int itemId = m_CurEffectData.Proto_RoleHaloData.Id;
        Manager<NotifyManager>.Instance.ShowMessageBox(title, "", () => { Manager<SkinManager>.Instance.SendFrame(requestType, uid, itemId); }, "", "", MessageBoxType.Confirm, null, 22);
    }
    /// <summary>
    /// 升级
    /// </summary>
    private void OnClickUpgrade()
    {
        //请求
        string uid = m_Manager.Proto_SC_Frame.KUid;
        int itemId = m_CurEffectData.Proto_RoleHaloData.Id;
        Manager<NotifyManager>.Instance.ShowMessageBox("是否升级该光环?", "", () => { Manager<SkinManager>.Instance.SendFrame("升级角色光环", uid, itemId); }, "", "", MessageBoxType.Confirm, null, 22);
    }
    /// <summary>
    /// 激活
    /// </summary>
    private void OnClickActivate()
    {
        //请求
        string uid = m_Manager.Proto_SC_Frame.KUid;
        int itemId = m_CurEffectData.Proto_RoleHaloData.Id;
        Manager<NotifyManager>.Instance.ShowMessageBox("是否激活该光环?", "", () => { Manager<SkinManager>.Instance.SendFrame("激活角色光环", uid, itemId); }, "", "", MessageBoxType.Confirm, null, 22);
    }
    /// <summary>
    /// 打开属性预览界面
    /// </summary>
    private void OnOpenAttributePanel()
    {
        UIManager.GetUIPanel<EffectAttributePanel>().Open();
    }
    /// <summary>
    /// Clears every cached wrapper and resets the selection to index 0, so the next open starts at
    /// the first halo. It then destroys the preview and removes the event subscription made in
    /// OnShow.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (EffectCultivateItem item in m_EffectDic.Values)
        {
            item.ClearGeneralObjects();
        }
        m_EffectDic = null;
        foreach (EffectAttributeItem item in m_EffectAttDic.Values)
        {
            item.ClearGeneralObjects();
        }
        m_EffectAttDic = null;

        foreach (Com_TaskAwardItem item in m_ItemList)
        {
            item.ClearGeneralObjects();
        }
        m_ItemList = null;
        m_LastInsId = 0;
        m_LastPageIdx = 0;
        m_HoleAnim?.Destroy();
        m_HoleAnim = null;
        Manager<EffectCultivateManager>.Instance.OnEvent.Remove(m_Mevent);
        m_Mevent = null;
    }
}
