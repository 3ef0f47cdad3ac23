/*
 * Shows a scrollable list of items, lets the player pick one, then acts on the pick according to
 * the list type. Open stores the caller's data. OnShow wires the buttons, subscribes to
 * ItemManager events and calls RefreshUI, which builds m_ItemList, reuses or clones row views and
 * keeps the selection and the sure-button label in step. OnClickSureBtn reads nowSelectIndex to
 * send a request or call the caller's action, and OnEvent swaps in a new list and refreshes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Hotfix.Core;
using Moli;
using TMPro;
/// <summary>
/// 选择物品的面板
/// 代码生成
/// </summary>
public class ChoseItemPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/choseitempanel.prefab";
    public ReferenceCollector collector;
	public UnityEngine.UI.Button m_Btn_Background;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public UnityEngine.GameObject m_Obj_Main;
	public CustomButton m_Btn_Close;
	public UnityEngine.UI.ScrollRect m_URollv_ItemScroll;
	public Com_Empty m_Com_Empty;
	public CustomButton m_Btn_Sure;
	public Com_ChoseItem m_Com_ChoseItem;
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }
    /// <summary>
    /// Fields are read from ReferenceMap by position, so indices 0 to 7 must match the prefab's
    /// stored order; entries 5 and 7 are wrapped in component objects, and m_Com_ChoseItem then
    /// acts as the template that RefreshUI clones for each row.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        {
            var obj = (objs[0] as UnityEngine.UI.Button);
            m_Btn_Background = obj;
        }
        {
            var obj = (objs[1] as TMPro.TextMeshProUGUI);
            m_Txt_Title = obj;
        }
        {
            var obj = (objs[2] as UnityEngine.GameObject);
            m_Obj_Main = obj;
        }
        {
            var obj = (objs[3] as CustomButton);
            m_Btn_Close = obj;
        }
        {
            var obj = (objs[4] as UnityEngine.UI.ScrollRect);
            m_URollv_ItemScroll = obj;
        }
        {
            var obj = new Com_Empty();
            obj.InitGeneralObjects(objs[5] as ExportUI);
            m_Com_Empty = obj;
        }
        {
            var obj = (objs[6] as CustomButton);
            m_Btn_Sure = obj;
        }
        {
            var obj = new Com_ChoseItem();
            obj.InitGeneralObjects(objs[7] as ExportUI);
            m_Com_ChoseItem = obj;
        }
    }

    /// <summary>
    /// Nested components are cleared before their references are dropped, so this needs m_Com_Empty
    /// and m_Com_ChoseItem still set.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
        m_Txt_Title = null;
        m_Obj_Main = null;
        m_Btn_Close = null;
        m_URollv_ItemScroll = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
        m_Btn_Sure = null;
        m_Com_ChoseItem.ClearGeneralObjects();
        m_Com_ChoseItem = null;
    }


    /// <summary>
    /// Row views keyed by position in m_ItemList, kept across refreshes so rows are reused instead
    /// of cloned again.
    /// </summary>
    private Dictionary<int, Com_ChoseItem> m_ComDict;
    private Com_ChoseItem nowSelectCom;
    /// <summary>
    /// -1 means nothing is picked; nowSelectCom may keep its reference after this is reset.
    /// </summary>
    private int nowSelectIndex = -1;

    public ChoseItemPanel() : base(EUILayer.Tip, EUIRepelType.None, EUIRepelType.None)
    { }

    //数据
    private Proto_SC_ItemList m_Info;
    private ChoseItemPanelData m_PanelData;

    //用来显示的数据
    private List<Proto_ItemData> m_ItemList;

    /// <summary>
    /// Handle from OnEvent.Add, kept so OnDestroy can remove the subscription.
    /// </summary>
    private MEventHandle m_Event;

    /// <summary>
    /// When listType is not -1, the caller's info is replaced by a new list with only ListType set,
    /// so rows come from itemListData for types 4 to 7, or from later events otherwise.
    /// </summary>
    public void Open(ChoseItemPanelData data)
    {
        this.m_PanelData = data;
        this.m_Info = data.info;
        if (m_PanelData.listType != -1)
        {
            Proto_SC_ItemList proto_SC_ItemList = new Proto_SC_ItemList();
            proto_SC_ItemList.ListType = m_PanelData.listType;
            this.m_Info = proto_SC_ItemList;
        }

        base.Open();
    }

    /// <summary>
    /// Expects OnShow to have run, since m_ComDict and m_ItemList are created there.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var com in m_ComDict)
        {
            com.Value.ClearGeneralObjects();
        }

        m_ComDict.Clear();
        m_ComDict = null;

        //清空物品的时候也请空列表
        m_ItemList.Clear();
        m_ItemList = null;
        m_Info = null;
        Manager<ItemManager>.Instance.OnEvent.Remove(m_Event);
    }

    /// <summary>
    /// m_PanelData must already be set by Open, as the title and RefreshUI read it.
    /// </summary>
    protected override void OnShow()
    {
        m_ComDict = new Dictionary<int, Com_ChoseItem>();
        m_ItemList = new List<Proto_ItemData>();

        m_Btn_Background.onClick.AddListener(OnClose);
        m_Btn_Close.onClick.AddListener(OnClose);
        m_Btn_Sure.onClick.AddListener(OnClickSureBtn);

        m_Event = Manager<ItemManager>.Instance.OnEvent.Add(OnEvent);
        
        
        m_Txt_Title.text = m_PanelData.title;

        RefreshUI();
    }

    private void RefreshUI()
    {
        //列表的格式转换一下
        if (m_Info.ListType == 4)
        {
            // Type 4 merges the caller's list, types 5 to 7 take it as given (unmerged, unsorted),
            // and any other type merges m_Info.List.
            FormatItemData(m_PanelData.itemListData);
        }else if (m_Info.ListType == 5 || m_Info.ListType == 6 || m_Info.ListType == 7)
        {
            m_ItemList.Clear();
            m_ItemList.AddRange(m_PanelData.itemListData);
        }
        else
        {
            FormatItemData(new List<Proto_ItemData>(m_Info.List));
        }

        //所有item都先隐藏
        foreach (var comChoseItem in m_ComDict)
        {
            // Hiding every pooled row first keeps rows past the new count hidden when the list
            // shrinks.
            comChoseItem.Value.collector.gameObject.SetActive(false);
        }

        if (m_ItemList != null && m_ItemList.Count > 0)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                // Per-iteration copy for the click callback; capturing i itself would make every
                // row select the index left after the loop.
                int index = i;
                if (!m_ComDict.ContainsKey(index))
                {
                    Com_ChoseItem com = new Com_ChoseItem();
                    var go = GameObject.Instantiate(m_Com_ChoseItem.collector.gameObject, m_URollv_ItemScroll.content);
                    com.InitGeneralObjects(go);
                    m_ComDict.Add(index, com);
                }

                // A click moves the highlight from the previous row to this one and records its
                // index.
                m_ComDict[index].SetData(m_ItemList[index], () =>
                {
                    nowSelectIndex = index;

                    if (nowSelectCom != null)
                    {
                        nowSelectCom.m_Img_Selected.gameObject.SetActive(false);
                    }

                    nowSelectCom = m_ComDict[index];
                    nowSelectCom.m_Img_Selected.gameObject.SetActive(true);
                }, m_Info.ListType);


                m_ComDict[index].collector.gameObject.SetActive(true);
            }

            m_URollv_ItemScroll.gameObject.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
        }
        else
        {
            // No rows: the scroll view is hidden and the empty message, chosen by list type, is
            // shown.
            m_URollv_ItemScroll.gameObject.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
            if (m_Info.ListType == 4)
            {
                m_Com_Empty.m_Txt_Msg.text = "您背包没有可用的宝石";
            }else if (m_Info.ListType == 7)
            {
                m_Com_Empty.m_Txt_Msg.text = "背包没有可使用的经验丹\n收藏宠物可获得经验丹返还哦";
            }
            else
            {
                m_Com_Empty.m_Txt_Msg.text = "没有可选择的道具";
            }
           
        }

        //如果选择的道具的数量变成0e 默认为没有选择道具
        if (nowSelectIndex != -1 && (nowSelectIndex >= m_ItemList.Count || m_ItemList[nowSelectIndex].Pile < 1))
        {
            // A pick that now points past the list or at a row whose Pile fell below 1 is dropped,
            // e.g. after the last unit is used; only the highlight and the index are reset.
            nowSelectCom.m_Img_Selected.gameObject.SetActive(false);
            nowSelectIndex = -1;
        }

        // Type 7 with no rows gets its own label, matching the branch in OnClickSureBtn that
        // passes null to the caller's action.
        if (m_Info.ListType == 3)
        {
            m_Btn_Sure.Title.text = "装 备";
        }else if (m_Info.ListType == 7 && m_ItemList.Count == 0)
        {
            m_Btn_Sure.Title.text = "前往收藏";
        }
        else
        {
            m_Btn_Sure.Title.text = "使 用";
        }
    }

    #region 事件方法

    private void OnClose()
    {
        nowSelectIndex = -1;
        if (nowSelectCom != null)
        {
            nowSelectCom.m_Img_Selected.gameObject.SetActive(false);
            nowSelectCom = null;
        }

        Close();
    }

    /// <summary>
    /// Runs only with a valid pick, since RefreshUI resets nowSelectIndex once it passes the end of
    /// m_ItemList.
    /// </summary>
    private void OnClickSureBtn()
    {
        //没有选道具
        if (nowSelectIndex == -1)
        {
            if (m_Info.ListType == 5)
            {
                Manager<NotifyManager>.Instance.Tip("请选择要获取的宝石种类", false);
            }else if (m_Info.ListType == 6)
            {
                Manager<NotifyManager>.Instance.Tip("请选择奖励", false);
            }else if (m_Info.ListType == 7)
            {
                if (m_ItemList.Count == 0)
                {
                    m_PanelData.action?.Invoke(null);
                    OnClose();
                }
                else
                {
                    Manager<NotifyManager>.Instance.Tip("请选择要使用的道具", false);
                }
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("请选择要使用的道具", false);
            }
            
            return;
        }

        Proto_ItemData info = m_ItemList[nowSelectIndex];

        //发送协议
        switch (m_Info.ListType)
        {
            case 1:
                //放心使用这个不一定是物品，也有可能是一个技能，如果不是物品当技能使用
                if (info.Type == 65)
                {
                    //技能则使用技能
                    Manager<ItemManager>.Instance.SendUseItem(
                        PlayerDataHolder.location.x, PlayerDataHolder.location.y,
                        info.Index, m_Info.KUid, (m_Info.PetIndex + 1));
                    OnClose();
                }
                else
                {
                    // No OnClose here, so the panel stays open and a CHOSE_ITEM_USE event can
                    // refresh it through OnEvent; this request passes PetIndex as is, while the
                    // SendUseItem branch passes PetIndex + 1.
                    Manager<ItemManager>.Instance.SendChoseItemUse("使用道具", 1, m_Info.KUid, m_Info.PetIndex, info.Index);
                }
                break;
            case 2:
                Manager<CollectionManager>.Instance.SendArea("放入需要道具", m_Info.KUid, 0, 0, info.Index, 0);
                OnClose();
                break;
            case 3:
                Manager<PetManager>.Instance.SendPetEquip("穿戴装备", info.Index, m_Info.PetIndex, m_Info.KUid);
                OnClose();
                break;
            // Types 4 to 7 send nothing themselves; the picked item goes to the caller's action.
            case 4:
            case 5:
            case 6:
            case 7:
                m_PanelData.action?.Invoke(info);
                OnClose();
                break;
        }
    }

    #endregion

    #region 刷新数据

    /// <summary>
    /// The payload replaces m_Info, so its ListType decides the next RefreshUI; other event types
    /// are ignored.
    /// </summary>
    private void OnEvent(ITEM_TYPE_EVENT type, object info)
    {
        if (type == ITEM_TYPE_EVENT.CHOSE_ITEM_USE)
        {
            Proto_SC_ItemList data = info as Proto_SC_ItemList;
            //刷新
            m_Info = data;
            RefreshUI();
        }
    }

    #endregion

    //将1033头的发的列表转化为正常的显示格式 也就是合并其中相同的物品
    private void FormatItemData(List<Proto_ItemData> info)
    {
        // Entries sharing an Id merge into one new Proto_ItemData with summed Pile, then sort by
        // Pile, largest first. Example: [A 2, B 1, A 3] becomes [A 5, B 1].
        m_ItemList.Clear();

        //用字典存储合并的物品
        Dictionary<int, Proto_ItemData> itemCache = new Dictionary<int, Proto_ItemData>();
        for (int i = 0; i < info.Count; i++)
        {
            Proto_ItemData itemTemp = new Proto_ItemData(info[i]);
            if (!itemCache.ContainsKey(itemTemp.Id))
            {
                itemCache.Add(itemTemp.Id, itemTemp);
            }
            else
            {
                itemCache[itemTemp.Id].Pile += itemTemp.Pile;
            }
        }
        
        foreach (var cache in itemCache)
        {
            m_ItemList.Add(cache.Value);
        }
        
        
        // The comparer never returns 0, so rows with equal Pile have no fixed order.
        m_ItemList.Sort((a, b) => a.Pile > b.Pile ? -1 : 1);
    }
}
