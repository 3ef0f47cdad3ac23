/*
 * Drives a runestone crafting sub-panel in which the player places a runestone, can also place an
 * equipment item, optionally toggles one of four material modes, and then sends a request through
 * MakeManager. InitGeneralObjects binds seventeen prefab references by fixed index and must run
 * before OnShow, which dereferences them to add listeners, build the five-slot template array and
 * reset the view. The state in m_Type, m_RuneData, m_EquipData and m_SelectIndex is written by the
 * material toggles, the item-select callbacks and the template events in OnRuneEvent, and
 * OnClickInlayCallback reads it to choose the request. On a RunestoneSuccessful event the panel
 * resets, reselects the rune at the inventory index the server reports and refreshes the material
 * counts.
 */
using cfg;
using cfg.Item;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 符文合成子界面
/// </summary>
public class RunestoneChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/runestonechildpanel.prefab";

    /// <summary>
    /// 通用参照
    /// </summary>
    public ReferenceCollector collector;

    /// <summary>
    /// 利用材料1
    /// </summary>
    public Com_Item m_Com_Item1;

    /// <summary>
    /// 利用材料2
    /// </summary>
    public Com_Item m_Com_Item2;

    /// <summary>
    /// 利用材料3
    /// </summary>
    public Com_Item m_Com_Item3;

    /// <summary>
    /// 利用材料4
    /// </summary>
    public Com_Item m_Com_Item4;

    /// <summary>
    /// 已选装备
    /// </summary>
    public Com_Item m_Com_SelectItem;

    /// <summary>
    /// 已选符文石
    /// </summary>
    public Com_Item m_Com_RuneItem;

    /// <summary>
    /// 铸币
    /// </summary>
    public Com_Money2 m_Com_Money2;

    /// <summary>
    /// 镶嵌按钮
    /// </summary>
    public CustomButton m_Btn_Inlay;

    /// <summary>
    /// 描述说明
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_Detial;

    /// <summary>
    /// 装备属性加成
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_EquipAttr;

    /// <summary>
    /// 基础属性模板1
    /// </summary>
    public Com_RunestoneTemplate m_Com_RunestoneTemplate1;

    /// <summary>
    /// 基础属性模板2
    /// </summary>
    public Com_RunestoneTemplate m_Com_RunestoneTemplate2;

    /// <summary>
    /// 基础属性模板3
    /// </summary>
    public Com_RunestoneTemplate m_Com_RunestoneTemplate3;

    /// <summary>
    /// 基础属性模板4
    /// </summary>
    public Com_RunestoneTemplate m_Com_RunestoneTemplate4;

    /// <summary>
    /// 基础属性模板5
    /// </summary>
    public Com_RunestoneTemplate m_Com_RunestoneTemplate5;

    /// <summary>
    /// 提示
    /// </summary>
    public Com_TipBtn m_Com_TipBtn;

    /// <summary>
    /// 样本
    /// </summary>
    public CustomButton m_Btn_MuBan;

    /// <summary>
    /// 选择材料使用的功能
    /// </summary>
    RunestoneType m_Type;

    /// <summary>
    /// 属性模板合集
    /// </summary>
    Com_RunestoneTemplate[] m_Temp;

    /// <summary>
    /// 固源和涤尘选中的属性序号
    /// </summary>
    int m_SelectIndex;

    public string GetResPath() { return RESPATH; }

    /// <summary>
    /// 初始化通用参照
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // GetComponent returns null when the object has no ReferenceCollector; in that case
        // nothing is bound and every field keeps its previous value.
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// 初始化通用参照
    /// </summary>
    /// <param name="collector"></param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // ReferenceMap is read by position, so entries 0 to 16 must stay in the prefab's order.
        // Because `as` gives null instead of throwing on a type mismatch, a reordered prefab
        // passes null into the wrapper InitGeneralObjects calls or leaves a button or text field
        // null.
        var objs = collector.ReferenceMap;
        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(objs[0] as ExportUI);
        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_SelectItem = new Com_Item();
        m_Com_SelectItem.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_RuneItem = new Com_Item();
        m_Com_RuneItem.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_Money2 = new Com_Money2();
        m_Com_Money2.InitGeneralObjects(objs[6] as ExportUI);
        // Buttons and texts are stored directly, while the item, money, template and tip entries
        // are wrapped in new component objects that bind their own children.
        m_Btn_Inlay = objs[7] as CustomButton;
        m_Txt_Detial = objs[8] as TMPro.TextMeshProUGUI;
        m_Txt_EquipAttr = objs[9] as TMPro.TextMeshProUGUI;
        m_Com_RunestoneTemplate1 = new Com_RunestoneTemplate();
        m_Com_RunestoneTemplate1.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_RunestoneTemplate2 = new Com_RunestoneTemplate();
        m_Com_RunestoneTemplate2.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_RunestoneTemplate3 = new Com_RunestoneTemplate();
        m_Com_RunestoneTemplate3.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_RunestoneTemplate4 = new Com_RunestoneTemplate();
        m_Com_RunestoneTemplate4.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_RunestoneTemplate5 = new Com_RunestoneTemplate();
        m_Com_RunestoneTemplate5.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[15] as ExportUI);
        m_Btn_MuBan = objs[16] as CustomButton;
    }

    /// <summary>
    /// 清理通用参照
    /// </summary>
    public void ClearGeneralObjects()
    {
        // Each wrapper is cleared before its reference is dropped. This needs a prior
        // InitGeneralObjects, because a null wrapper would throw on the first call.
        collector = null;
        m_Com_Item1.ClearGeneralObjects();
        m_Com_Item1 = null;
        m_Com_Item2.ClearGeneralObjects();
        m_Com_Item2 = null;
        m_Com_Item3.ClearGeneralObjects();
        m_Com_Item3 = null;
        m_Com_Item4.ClearGeneralObjects();
        m_Com_Item4 = null;
        m_Com_SelectItem.ClearGeneralObjects();
        m_Com_SelectItem = null;
        m_Com_RuneItem.ClearGeneralObjects();
        m_Com_RuneItem = null;
        m_Com_Money2.ClearGeneralObjects();
        m_Com_Money2 = null;
        m_Btn_Inlay = null;
        m_Txt_Detial = null;
        m_Txt_EquipAttr = null;
        m_Com_RunestoneTemplate1.ClearGeneralObjects();
        m_Com_RunestoneTemplate1 = null;
        m_Com_RunestoneTemplate2.ClearGeneralObjects();
        m_Com_RunestoneTemplate2 = null;
        m_Com_RunestoneTemplate3.ClearGeneralObjects();
        m_Com_RunestoneTemplate3 = null;
        m_Com_RunestoneTemplate4.ClearGeneralObjects();
        m_Com_RunestoneTemplate4 = null;
        m_Com_RunestoneTemplate5.ClearGeneralObjects();
        m_Com_RunestoneTemplate5 = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_MuBan = null;
    }

    /// <summary>
    /// 玩家UID
    /// </summary>
    string m_Uid;

    /// <summary>
    /// 已选符文石
    /// </summary>
    ItemData m_RuneData;

    /// <summary>
    /// 符文数据
    /// </summary>
    Dictionary<int, cfg.Item.RuneConfig> m_Config;

    /// <summary>
    /// 目标装备
    /// </summary>
    ItemData m_EquipData;

    /// <summary>
    /// Every inventory lookup in the panel, including material counts, the item-select filters and
    /// the request calls, reads m_Uid, so the uid is stored before the base class opens the panel.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid)
    {
        m_Uid = uid;
        base.Open(ui, trans);
    }

    /// <summary>
    /// The order matters: event subscriptions, config map, button listeners, then the template
    /// array. RefreshLetfItem and RefreshUI run last because RefreshUI walks m_Temp.
    /// </summary>
    protected override void OnShow()
    {
        //事件监听
        TrustEventHandle(Manager<MakeManager>.Instance.OnRunestoneEvent.Add(OnRuneEvent));
        // OnRuneEvent receives button events from the attribute templates, and OnEvent receives
        // crafting results such as RunestoneSuccessful.
        TrustEventHandle(Manager<MakeManager>.Instance.OnEvent.Add(OnEvent));

        //属性表
        m_Config = Manager<ConfigManager>.Instance.GetTbRuneConfig().DataMap;

        //监听
        m_Com_Item1.m_Button.onClick.AddListener(OnClickItem1Callback);
        // Each material button toggles its own mode, and the equipment and rune slots open the
        // inventory selector.
        m_Com_Item2.m_Button.onClick.AddListener(OnClickItem2Callback);
        m_Com_Item3.m_Button.onClick.AddListener(OnClickItem3Callback);
        m_Com_Item4.m_Button.onClick.AddListener(OnClickItem4Callback);
        m_Com_SelectItem.m_Button.onClick.AddListener(OnClickEquipCallback);
        m_Com_RuneItem.m_Button.onClick.AddListener(OnClickRuneCallback);
        m_Btn_Inlay.onClick.AddListener(OnClickInlayCallback);
        m_Btn_MuBan.onClick.AddListener(OnClickMuBanCallback);

        // Slot 0 holds the main attribute and slots 1 to 4 hold attributes 1 to 4, matching the
        // order EntryPower fills them in RefreshRuneEntry.
        m_Temp = new Com_RunestoneTemplate[5];
        m_Temp[0] = m_Com_RunestoneTemplate1;
        m_Temp[1] = m_Com_RunestoneTemplate2;
        m_Temp[2] = m_Com_RunestoneTemplate3;
        m_Temp[3] = m_Com_RunestoneTemplate4;
        m_Temp[4] = m_Com_RunestoneTemplate5;
        for (int i = 0; i < m_Temp.Length; i++)
        {
            // Each template stores its position here, and OnRuneEvent compares its index argument
            // against these same positions when it decides which slot was chosen.
            m_Temp[i].m_Index = i;
        }

        // This shows the current material counts, then resets with -1 so that no rune is
        // reselected on open.
        RefreshLetfItem();
        RefreshUI(-1);
    }

    protected override void OnDestroy()
    {
        m_RuneData = null;
        m_EquipData = null;
    }

    /// <summary>
    /// 符文事件监听
    /// </summary>
    /// <param name="type"></param>
    private void OnRuneEvent(MAKE_RUNESTONE_TYPE_EVENT type, int index)
    {
        // Template events only change state in GuYuan and DiChen modes, and they are ignored in
        // every other mode. Slot 0 is never touched here because every loop skips i == 0.
        switch (m_Type)
        {
            case RunestoneType.GuYuan:
                switch (type)
                {
                    case MAKE_RUNESTONE_TYPE_EVENT.BTN_LOCK:
                        // Locking again clears the choice, so m_SelectIndex returns to 0 (no
                        // attribute chosen) and slots 1 to 4 go back to their unlock buttons.
                        m_SelectIndex = 0;
                        for (int i = 0; i < m_Temp.Length; i++)
                        {
                            if (i > 0)
                            {
                                m_Temp[i].SetBtnUnLock();
                            }
                        }
                        break;
                    case MAKE_RUNESTONE_TYPE_EVENT.BTN_UNLOCK:
                        // Example: with index 2, m_Temp[2] becomes locked and m_SelectIndex
                        // becomes 2, while slots 1, 3 and 4 switch to their refresh object. With
                        // index 0 no slot matches, so m_SelectIndex is unchanged and all four
                        // slots get the refresh object.
                        for (int i = 0; i < m_Temp.Length; i++)
                        {
                            if (i > 0)
                            {
                                if (index == i)
                                {
                                    m_Temp[i].SetBtnLock();
                                    m_SelectIndex = index;
                                }
                                else
                                {
                                    m_Temp[i].SetObjRefresh();
                                }
                            }
                        }
                        break;
                }
                break;
            case RunestoneType.DiChen:
                switch (type)
                {
                    // This mirrors BTN_UNLOCK for DiChen. The chosen slot shows its un-refresh
                    // state and its position becomes m_SelectIndex, and that value is sent with
                    // the DiChen request.
                    case MAKE_RUNESTONE_TYPE_EVENT.BTN_REFRESH:
                        for (int i = 0; i < m_Temp.Length; i++)
                        {
                            if (i > 0)
                            {
                                if (index == i)
                                {
                                    m_Temp[i].SetBtnUnRefresh();
                                    m_SelectIndex = index;
                                }
                                else
                                {
                                    m_Temp[i].SetObjRefresh();
                                }
                            }
                        }
                        break;
                    case MAKE_RUNESTONE_TYPE_EVENT.BTN_UNREFRESH:
                        // Cancelling resets the choice to 0 and returns slots 1 to 4 to their
                        // refresh buttons.
                        m_SelectIndex = 0;
                        for (int i = 0; i < m_Temp.Length; i++)
                        {
                            if (i > 0)
                            {
                                m_Temp[i].SetBtnRefresh();
                            }
                        }
                        break;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 符文合成成功监听
    /// </summary>
    /// <param name="type"></param>
    /// <param name="obj"></param>
    private void OnEvent(MAKE_TYPE_EVENT type, object obj)
    {
        // The other MAKE_TYPE_EVENT values are ignored. A RunestoneSuccessful payload must be a
        // Proto_SC_RuneReMake, or the cast throws InvalidCastException.
        if (type == MAKE_TYPE_EVENT.RunestoneSuccessful)
        {
            // Haveitemindex is the inventory index handed to OnSelectRuneCallback through
            // RefreshUI. The panel is reset to XiangQian first, so any material mode is cleared
            // after a success.
            Proto_SC_RuneReMake recv = (Proto_SC_RuneReMake)obj;
            //刷新属性
            RefreshUI(recv.Haveitemindex);
            //刷新材料
            RefreshLetfItem();
        }
    }

    /// <summary>
    /// Each of the four material slots shows the config item id, the player's owned count from
    /// ItemManager and a required amount of 1. SetDataWithColor receives two color strings for the
    /// count display.
    /// </summary>
    private void RefreshLetfItem()
    {
        var tbBaseRuneConfig = Manager<ConfigManager>.Instance.GetTbBaseRuneConfig();

        // The slot order is fixed: item 1 is ReconstitutedStoneID (ChongZu), item 2 is
        // FixedSourceStoneID (GuYuan), item 3 is CleaningDustID (DiChen) and item 4 is
        // DegreeRaisingID (ShengJie), matching the click callbacks.
        m_Com_Item1.SetDataWithColor(tbBaseRuneConfig.ReconstitutedStoneID, Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, tbBaseRuneConfig.ReconstitutedStoneID), 1, "#E16427", "#5BA028", true);

        m_Com_Item2.SetDataWithColor(tbBaseRuneConfig.FixedSourceStoneID, Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, tbBaseRuneConfig.FixedSourceStoneID), 1, "#E16427", "#5BA028", true);

        m_Com_Item3.SetDataWithColor(tbBaseRuneConfig.CleaningDustID, Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, tbBaseRuneConfig.CleaningDustID), 1, "#E16427", "#5BA028", true);

        m_Com_Item4.SetDataWithColor(tbBaseRuneConfig.DegreeRaisingID, Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, tbBaseRuneConfig.DegreeRaisingID), 1, "#E16427", "#5BA028", true);
    }

    /// <summary>
    /// 外部刷新UI
    /// </summary>
    /// <param name="uid"></param>
    public void RefreshUI(string uid)
    {
        // This switches the uid and resets the slots without reselecting a rune. Material counts
        // are not refreshed here.
        m_Uid = uid;
        RefreshUI(-1);
    }

    /// <summary>
    /// This resets the visible state: empty equipment and rune slots, XiangQian mode, no material
    /// highlighted, cleared texts and all five templates hidden. m_RuneData and m_EquipData keep
    /// their values, and OnClickInlayCallback still reads them.
    /// </summary>
    private void RefreshUI(int runestoneIndex)
    {
        m_Com_SelectItem.SetAdd(true);
        m_Com_SelectItem.m_Txt_Name.text = string.Empty;

        m_Com_RuneItem.SetAdd(true);
        m_Com_RuneItem.m_Txt_Name.text = string.Empty;

        m_Type = RunestoneType.XiangQian;

        m_Com_Item1.m_Obj_Select.SetActive(false);
        m_Com_Item2.m_Obj_Select.SetActive(false);
        m_Com_Item3.m_Obj_Select.SetActive(false);
        m_Com_Item4.m_Obj_Select.SetActive(false);

        m_Txt_Detial.text = string.Empty;
        m_Txt_EquipAttr.text = string.Empty;

        for (int j = 0; j < m_Temp.Length; j++)
        {
            m_Temp[j].collector.gameObject.SetActive(false);
        }

        // A non-negative value is an inventory index. Reselecting that rune redraws its name, cost
        // and attribute templates after the reset.
        if (runestoneIndex >= 0)
        {
            OnSelectRuneCallback(runestoneIndex);
        }
    }

    /// <summary>
    /// 点击材料1
    /// </summary>
    private void OnClickItem1Callback()
    {
        // A second click on the active material returns to XiangQian and normal templates. Any
        // other current mode switches straight to ChongZu, replacing the previous highlight.
        if (m_Type == RunestoneType.ChongZu)
        {
            m_Type = RunestoneType.XiangQian;
            m_Com_Item1.m_Obj_Select.SetActive(false);
            m_Com_Item2.m_Obj_Select.SetActive(false);
            m_Com_Item3.m_Obj_Select.SetActive(false);
            m_Com_Item4.m_Obj_Select.SetActive(false);
            m_Txt_Detial.text = string.Empty;
            foreach (var item in m_Temp)
            {
                item.SetNormal();
            }
        }
        else
        {
            var tbBaseRuneConfig = Manager<ConfigManager>.Instance.GetTbBaseRuneConfig();
            m_Type = RunestoneType.ChongZu;
            m_Com_Item1.m_Obj_Select.SetActive(true);
            m_Com_Item2.m_Obj_Select.SetActive(false);
            m_Com_Item3.m_Obj_Select.SetActive(false);
            m_Com_Item4.m_Obj_Select.SetActive(false);
            m_Txt_Detial.text = tbBaseRuneConfig.ReconstitutedStone;
            for (int i = 0; i < m_Temp.Length; i++)
            {
                // Only templates currently visible are restyled. Slot 0 gets the lock button and
                // the rest show the refresh object.
                if (m_Temp[i].collector.gameObject.activeSelf)
                {
                    if (i == 0)
                    {
                        m_Temp[i].SetBtnLock();
                    }
                    else
                    {
                        m_Temp[i].SetObjRefresh();
                    }
                }
            }
        }
        // Every toggle clears the attribute choice. RefreshRuneEntry then hides all templates and
        // shows only those with attributes, and in ShengJie mode it also shows an empty add slot.
        m_SelectIndex = 0;
        RefreshRuneEntry();
    }

    /// <summary>
    /// 点击材料2
    /// </summary>
    private void OnClickItem2Callback()
    {
        // GuYuan is toggled the same way as ChongZu, but here slots 1 to 4 show unlock buttons so
        // the player can pick one attribute through OnRuneEvent.
        if (m_Type == RunestoneType.GuYuan)
        {
            m_Type = RunestoneType.XiangQian;
            m_Com_Item1.m_Obj_Select.SetActive(false);
            m_Com_Item2.m_Obj_Select.SetActive(false);
            m_Com_Item3.m_Obj_Select.SetActive(false);
            m_Com_Item4.m_Obj_Select.SetActive(false);
            m_Txt_Detial.text = string.Empty;
            foreach (var item in m_Temp)
            {
                item.SetNormal();
            }
        }
        else
        {
            var tbBaseRuneConfig = Manager<ConfigManager>.Instance.GetTbBaseRuneConfig();
            m_Type = RunestoneType.GuYuan;
            m_Com_Item1.m_Obj_Select.SetActive(false);
            m_Com_Item2.m_Obj_Select.SetActive(true);
            m_Com_Item3.m_Obj_Select.SetActive(false);
            m_Com_Item4.m_Obj_Select.SetActive(false);
            m_Txt_Detial.text = tbBaseRuneConfig.FixedSourceStone;
            for (int i = 0; i < m_Temp.Length; i++)
            {
                if (m_Temp[i].collector.gameObject.activeSelf)
                {
                    if (i == 0)
                    {
                        m_Temp[i].SetBtnLock();
                    }
                    else
                    {
                        // Picking one of these later raises BTN_UNLOCK, which sets m_SelectIndex
                        // for the GuYuan request.
                        m_Temp[i].SetBtnUnLock();
                    }
                }
            }
        }
        m_SelectIndex = 0;
        RefreshRuneEntry();
    }

    /// <summary>
    /// 点击材料3
    /// </summary>
    private void OnClickItem3Callback()
    {
        // DiChen toggles like the other modes, and slots 1 to 4 show refresh buttons whose events
        // are handled under DiChen in OnRuneEvent.
        if (m_Type == RunestoneType.DiChen)
        {
            m_Type = RunestoneType.XiangQian;
            m_Com_Item1.m_Obj_Select.SetActive(false);
            m_Com_Item2.m_Obj_Select.SetActive(false);
            m_Com_Item3.m_Obj_Select.SetActive(false);
            m_Com_Item4.m_Obj_Select.SetActive(false);
            m_Txt_Detial.text = string.Empty;
            foreach (var item in m_Temp)
            {
                item.SetNormal();
            }
        }
        else
        {
            var tbBaseRuneConfig = Manager<ConfigManager>.Instance.GetTbBaseRuneConfig();
            m_Type = RunestoneType.DiChen;
            m_Com_Item1.m_Obj_Select.SetActive(false);
            m_Com_Item2.m_Obj_Select.SetActive(false);
            m_Com_Item3.m_Obj_Select.SetActive(true);
            m_Com_Item4.m_Obj_Select.SetActive(false);
            m_Txt_Detial.text = tbBaseRuneConfig.CleaningDust;
            for (int i = 0; i < m_Temp.Length; i++)
            {
                if (m_Temp[i].collector.gameObject.activeSelf)
                {
                    if (i == 0)
                    {
                        m_Temp[i].SetBtnLock();
                    }
                    else
                    {
                        m_Temp[i].SetBtnRefresh();
                    }
                }
            }
        }
        m_SelectIndex = 0;
        RefreshRuneEntry();
    }

    /// <summary>
    /// 点击材料4
    /// </summary>
    private void OnClickItem4Callback()
    {
        // ShengJie leaves slots 1 to 4 in their normal style. The extra add slot comes from
        // RefreshRuneEntry once m_Type is ShengJie.
        if (m_Type == RunestoneType.ShengJie)
        {
            m_Type = RunestoneType.XiangQian;
            m_Com_Item1.m_Obj_Select.SetActive(false);
            m_Com_Item2.m_Obj_Select.SetActive(false);
            m_Com_Item3.m_Obj_Select.SetActive(false);
            m_Com_Item4.m_Obj_Select.SetActive(false);
            m_Txt_Detial.text = string.Empty;
            foreach (var item in m_Temp)
            {
                item.SetNormal();
            }
        }
        else
        {
            var tbBaseRuneConfig = Manager<ConfigManager>.Instance.GetTbBaseRuneConfig();
            m_Type = RunestoneType.ShengJie;
            m_Com_Item1.m_Obj_Select.SetActive(false);
            m_Com_Item2.m_Obj_Select.SetActive(false);
            m_Com_Item3.m_Obj_Select.SetActive(false);
            m_Com_Item4.m_Obj_Select.SetActive(true);
            m_Txt_Detial.text = tbBaseRuneConfig.DegreeRaising;
            for (int i = 0; i < m_Temp.Length; i++)
            {
                if (m_Temp[i].collector.gameObject.activeSelf)
                {
                    if (i == 0)
                    {
                        m_Temp[i].SetBtnLock();
                    }
                    else
                    {
                        m_Temp[i].SetNormal();
                    }
                }
            }
        }
        m_SelectIndex = 0;
        RefreshRuneEntry();
    }

    /// <summary>
    /// 点击装备
    /// </summary>
    private void OnClickEquipCallback()
    {
        // An equipment item can only be chosen after a runestone has been placed, because the rune
        // decides which equipment types are accepted.
        if (m_RuneData == null || m_RuneData.useFlag <= 0)
        {
            Manager<NotifyManager>.Instance.Tip("请先放入符文石");
            return;
        }
        // The rune's group id comes from RuneConfig and selects a type group listing the allowed
        // equipment types. Both dictionary indexers throw KeyNotFoundException when a key is
        // missing.
        var runeType = m_Config[m_RuneData.data.RuneId].Groupid;
        var typeIds = Manager<ConfigManager>.Instance.GetTbRuneTypeGroup().DataMap[runeType].TypeIds;

        ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();
        // The selector is opened only while the panel instance is not in the DESTROY state. The
        // lambda is the filter and gets an inventory index.
        if (panel.eUIState != EUIState.DESTROY)
            panel.Open(m_Uid, "提 交", OnSelectEquipCallback, (index) =>
        {
            // An item passes the filter when its data exists and its Type equals one of the
            // group's TypeIds.
            ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
            for (int j = 0; j < typeIds.Count; j++)
            {
                if (itemData.data != null && itemData.data.Type == typeIds[j])
                {
                    return true;
                }
            }
            return false;
        }, new Vector2(0f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), -1, false, false, null);
    }

    /// <summary>
    /// 选择了装备
    /// </summary>
    /// <param name="selectIndex"></param>
    private void OnSelectEquipCallback(int selectIndex)
    {
        // The type list is derived again because the selector's result is an inventory index.
        // m_EquipData is assigned before the type check, so it holds the picked item even when the
        // tip below is shown.
        var runeType = m_Config[m_RuneData.data.RuneId].Groupid;
        var typeIds = Manager<ConfigManager>.Instance.GetTbRuneTypeGroup().DataMap[runeType].TypeIds;
        var powerConfig = Manager<ConfigManager>.Instance.GetTbRunePowerConfig().DataMap;
        m_EquipData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[selectIndex];
        for (int i = 0; i < typeIds.Count; i++)
        {
            if (m_EquipData.data != null && m_EquipData.data.Type == typeIds[i])
            {
                m_Com_SelectItem.SetData(m_EquipData, false, true, true);

                var attrSb = new StringBuilder();
                // The main attribute and the four extra attributes are each listed only when their
                // id exists in RunePowerConfig. Each line is formatted by SetPowerNameStr and ends
                // with a newline.
                if (powerConfig.ContainsKey(m_EquipData.data.RuneIdMain))
                {
                    attrSb.Append(SetPowerNameStr(powerConfig[m_EquipData.data.RuneIdMain].PowerName, m_EquipData.data.RuneValueMain) + "\n");
                }
                if (powerConfig.ContainsKey(m_EquipData.data.RuneId1))
                {
                    attrSb.Append(SetPowerNameStr(powerConfig[m_EquipData.data.RuneId1].PowerName, m_EquipData.data.RuneValue1) + "\n");
                }
                if (powerConfig.ContainsKey(m_EquipData.data.RuneId2))
                {
                    attrSb.Append(SetPowerNameStr(powerConfig[m_EquipData.data.RuneId2].PowerName, m_EquipData.data.RuneValue2) + "\n");
                }
                if (powerConfig.ContainsKey(m_EquipData.data.RuneId3))
                {
                    attrSb.Append(SetPowerNameStr(powerConfig[m_EquipData.data.RuneId3].PowerName, m_EquipData.data.RuneValue3) + "\n");
                }
                if (powerConfig.ContainsKey(m_EquipData.data.RuneId4))
                {
                    attrSb.Append(SetPowerNameStr(powerConfig[m_EquipData.data.RuneId4].PowerName, m_EquipData.data.RuneValue4) + "\n");
                }

                m_Txt_EquipAttr.text = attrSb.ToString();
                return;
            }
        }
        // This is reached only when the item has no data or its Type is in none of the group's
        // TypeIds.
        Manager<NotifyManager>.Instance.Tip("请选择符文对应装备");
    }

    /// <summary>
    /// 点击符文
    /// </summary>
    private void OnClickRuneCallback()
    {
        // The filter accepts only items whose Id equals the same constant that
        // OnSelectRuneCallback checks again.
        ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();
        if (panel.eUIState != EUIState.DESTROY)
            panel.Open(m_Uid, "提 交", OnSelectRuneCallback, (index) =>
        {
            ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
            if (itemData.data != null && itemData.data.Id == 91906)
            {
                return true;
            }
            return false;
        }, new Vector2(0f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), -1, false, false, null);
    }

    /// <summary>
    /// 选择符文
    /// </summary>
    /// <param name="selectIndex"></param>
    private void OnSelectRuneCallback(int selectIndex)
    {
        // This is called by the selector and by RefreshUI after a successful request. An item that
        // is not usable or does not carry the expected Id shows a tip and sets m_RuneData back to
        // null.
        m_RuneData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[selectIndex];
        if (m_RuneData.data != null && m_RuneData.data.UseFlag && m_RuneData.data.Id == 91906)
        {
            // Unlike RefreshRuneEntry, this indexer does not check ContainsKey, so a RuneIdMain
            // missing from RunePowerConfig throws.
            var name = Manager<ConfigManager>.Instance.GetTbRunePowerConfig().DataMap[m_RuneData.data.RuneIdMain].Name;
            m_Com_RuneItem.SetData(m_RuneData, false, true, true);
            m_Com_RuneItem.m_Txt_Name.text = name + "·符文石";
            var runeConfig = m_Config[m_RuneData.data.RuneId];
            // The config quality is reduced by one before it is passed to SetQualityBg, for
            // example Quality 3 gives background 2.
            m_Com_RuneItem.SetQualityBg(runeConfig.Quality - 1);
            // The inlay cost's item id is cast to a currency enum, and Com_Money2 shows that
            // amount for the current uid with two color strings.
            m_Com_Money2.SetData(m_Uid, (PROTO_CURRENCY)runeConfig.InlayCost.Id, runeConfig.InlayCost.Count, "#8E460F", "#E16427");
            RefreshRuneEntry();
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("请选择符文石");
            m_RuneData = null;
        }
    }

    /// <summary>
    /// 刷新属性模板
    /// </summary>
    private void RefreshRuneEntry()
    {
        // Without a usable rune this returns before hiding anything, so the templates keep
        // whatever visibility they already had.
        if (m_RuneData == null
            || m_RuneData.data == null
            || !m_RuneData.data.UseFlag)
        {
            return;
        }

        var powerConfig = Manager<ConfigManager>.Instance.GetTbRunePowerConfig().DataMap;

        // count records the highest extra attribute that exists. Example: RuneId1 and RuneId2
        // present and RuneId3 and RuneId4 absent gives count 2, so in ShengJie mode slot 3 becomes
        // the add slot.
        int count = 1;
        for (int i = 0; i < m_Temp.Length; i++)
        {
            // Hiding every slot first means only attributes that exist in the power config are
            // shown.
            m_Temp[i].collector.gameObject.SetActive(false);
        }

        //符文属性
        if (powerConfig.ContainsKey(m_RuneData.data.RuneIdMain))
        {
            // Each attribute goes to a fixed template: main to template 1 (slot 0), RuneId1 to
            // template 2, and so on up to RuneId4 to template 5.
            EntryPower(powerConfig[m_RuneData.data.RuneIdMain].PowerName, m_RuneData.data.RuneValueMain, m_Com_RunestoneTemplate1);
        }
        //符文属性1
        if (powerConfig.ContainsKey(m_RuneData.data.RuneId1))
        {
            EntryPower(powerConfig[m_RuneData.data.RuneId1].PowerName, m_RuneData.data.RuneValue1, m_Com_RunestoneTemplate2);
            count = 1;
        }
        //符文属性2
        if (powerConfig.ContainsKey(m_RuneData.data.RuneId2))
        {
            EntryPower(powerConfig[m_RuneData.data.RuneId2].PowerName, m_RuneData.data.RuneValue2, m_Com_RunestoneTemplate3);
            count = 2;
        }
        //符文属性3
        if (powerConfig.ContainsKey(m_RuneData.data.RuneId3))
        {
            EntryPower(powerConfig[m_RuneData.data.RuneId3].PowerName, m_RuneData.data.RuneValue3, m_Com_RunestoneTemplate4);
            count = 3;
        }
        //符文属性4
        if (powerConfig.ContainsKey(m_RuneData.data.RuneId4))
        {
            EntryPower(powerConfig[m_RuneData.data.RuneId4].PowerName, m_RuneData.data.RuneValue4, m_Com_RunestoneTemplate5);
            count = 4;
        }

        // The count < 4 check keeps count + 1 within the five slots, because with all four extras
        // there is no free slot. The add slot shows an empty text and the add image.
        if (count < 4 && m_Type == RunestoneType.ShengJie)
        {
            m_Temp[count + 1].collector.gameObject.SetActive(true);
            m_Temp[count + 1].m_Txt_Attr.text = string.Empty;
            m_Temp[count + 1].SetAddImage();
        }
    }

    /// <summary>
    /// EntryPower fills the template text with the formatted attribute and makes the template
    /// visible.
    /// </summary>
    private void EntryPower(string str, int value, Com_RunestoneTemplate temp)
    {
        temp.m_Txt_Attr.text = SetPowerNameStr(str, value);
        temp.collector.gameObject.SetActive(true);
    }

    /// <summary>
    /// The trimmed name is split on spaces with empty entries dropped, and at least two tokens are
    /// needed, otherwise the result is an empty string. In the second token every "x" is replaced
    /// by the value, or every "n" if there is no "x". Example: "Attack +x%" with 15 gives "Attack"
    /// + "+15%" = "Attack+15%", with no space between. Tokens after the second are discarded, and a
    /// second token with neither letter is appended unchanged.
    /// </summary>
    private string SetPowerNameStr(string str, int value)
    {
        string nameStr = string.Empty;
        string[] strArray = str.Trim().Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (strArray.Length >= 2)
        {
            string valueStr = string.Empty;
            if (strArray[1].Contains("x"))
            {
                valueStr = strArray[1].Replace("x", string.Format("{0}", value));
            }
            else if (strArray[1].Contains("n"))
            {
                valueStr = strArray[1].Replace("n", string.Format("{0}", value));
            }
            nameStr = strArray[0] + valueStr;
        }
        return nameStr;
    }

    /// <summary>
    /// 镶嵌
    /// </summary>
    private void OnClickInlayCallback()
    {
        // Every request needs a placed rune. The action name passed to SendRuneReMake selects the
        // operation, the equipment index is sent only for XiangQian, and m_SelectIndex only for
        // GuYuan and DiChen. The other arguments are 0.
        if (m_RuneData != null)
        {
            switch (m_Type)
            {
                case RunestoneType.XiangQian:
                    // XiangQian is the only mode that also needs an equipment item, and its
                    // inventory index is sent with the rune's index.
                    if (m_EquipData != null)
                        Manager<MakeManager>.Instance.SendRuneReMake(m_Uid, "镶嵌", (int)m_EquipData.data.Index, (int)m_RuneData.data.Index, 0);
                    else
                        Manager<NotifyManager>.Instance.Tip("请选择装备");
                    break;
                case RunestoneType.ChongZu:
                    Manager<MakeManager>.Instance.SendRuneReMake(m_Uid, "重组", 0, (int)m_RuneData.data.Index, 0);
                    break;
                case RunestoneType.GuYuan:
                    // m_SelectIndex is 0 unless an attribute was picked through OnRuneEvent,
                    // because every mode toggle resets it.
                    Manager<MakeManager>.Instance.SendRuneReMake(m_Uid, "固源", 0, (int)m_RuneData.data.Index, m_SelectIndex);
                    break;
                case RunestoneType.DiChen:
                    Manager<MakeManager>.Instance.SendRuneReMake(m_Uid, "涤尘", 0, (int)m_RuneData.data.Index, m_SelectIndex);
                    break;
                case RunestoneType.ShengJie:
                    Manager<MakeManager>.Instance.SendRuneReMake(m_Uid, "升阶", 0, (int)m_RuneData.data.Index, 0);
                    break;
                default:
                    break;
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("请选择相应道具");
        }
    }

    /// <summary>
    /// 点击样本
    /// </summary>
    private void OnClickMuBanCallback()
    {
        // When a rune is placed, this shows its item details centred on screen. Without one the
        // click does nothing.
        if (m_RuneData != null)
            Manager<ItemManager>.Instance.ShowItem(m_RuneData.data, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null);
    }
}
