/*
 * Shows a bounty panel with a scrollable task list on the left, and on the right a completed-task
 * count, a star total with a progress bar, and up to four milestone reward slots.
 * InitGeneralObjects binds the widgets by position from a ReferenceCollector. OnShow then wires
 * buttons, subscribes to BountyOfferedManager events and renders the proto passed to Open. Later
 * changes arrive as server replies through OnEvent. User actions (changing uid, adding stars to a
 * task, claiming a reward) only send a Proto_CS_Trust request and wait for that reply. The isOpen
 * flag stops OnChangeUid from sending a fetch while OnShow is still rendering the data given to
 * Open.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Google.Protobuf.Collections;
using Hotfix;
using Hotfix.Core;
using Newtonsoft.Json;
using Proto;
using TMPro;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;

public class BountyOfferedPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/bountyofferedpanel/bountyofferedpanel.prefab";
    /// <summary>
    /// Source of every public widget field below; InitGeneralObjects reads its ReferenceMap by
    /// fixed index.
    /// </summary>
    public ReferenceCollector collector;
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
    public ScrollRect m_URollv_LeftScrollView;
    public Com_SubmitResource m_Com_SubmitResource;
    public GameObject m_Obj_Empty;
    public TextMeshProUGUI m_Txt_Progress;
    public Com_TipBtn m_Com_TipBtn;
    public GameObject m_Obj_Down;
    public TextMeshProUGUI m_Txt_StarNum;
    public Image m_Img_Progress;
    public Com_Item m_Com_Item1;
    public Com_Item m_Com_Item2;
    public Com_Item m_Com_Item3;
    public Com_Item m_Com_Item4;
    public CustomButton m_Btn_Store;
    public Com_Currency m_Currency;

    #region 数据

    /// <summary>
    /// Subscription token returned by BountyOfferedManager.OnEvent.Add, kept so OnDestroy can
    /// remove the same listener.
    /// </summary>
    private MEventHandle m_EventHandle;
    /// <summary>
    /// Task list from the latest reply. LeftTasksListRefresh and RightInfoRefresh both read it, so
    /// OnInfoRefresh must assign it before calling either.
    /// </summary>
    private RepeatedField<Proto_TrustTask> m_tasksList;
    /// <summary>
    /// Reward entries from the latest reply. Entry i drives m_AwardsBtn[i] and is claimed with
    /// index i + 1.
    /// </summary>
    private RepeatedField<Proto_TrustReward> m_rewardsList;
    /// <summary>
    /// Pool of cloned task rows, reused across refreshes. It only grows; rows beyond the current
    /// task count are hidden rather than destroyed.
    /// </summary>
    private List<Com_SubmitResource> m_submitResources; 
    /// <summary>
    /// Uid last reported by Com_Mulit; sent as KUid in every request this panel makes.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Proto passed to Open. OnInfoRefresh overwrites only its Maxcnt, which RewardRefresh compares
    /// against each reward's Starneed.
    /// </summary>
    private Proto_SC_Trust m_Info;
    /// <summary>
    /// True from Open until the end of OnShow, marking the opening phase in which OnChangeUid must
    /// not send a fetch.
    /// </summary>
    private bool isOpen;
    /// <summary>
    /// The four reward slots in display order, rebuilt on each OnShow.
    /// </summary>
    private Com_Item[] m_AwardsBtn;
    #endregion

    #region 脚本工具生成的代码
    
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Finds the ReferenceCollector on the object. If there is none, nothing is bound and the
    /// fields keep their previous values.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    
    /// <summary>
    /// Binding is positional, so the index order here must match the collector's order in the
    /// prefab. Com_* entries are wrapped in new objects and bound from their ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_URollv_LeftScrollView = objs[10] as ScrollRect;
        // This bound row acts as the template; LeftTasksListRefresh clones its collector for every
        // task beyond the pool size.
        m_Com_SubmitResource = new Com_SubmitResource();
        m_Com_SubmitResource.InitGeneralObjects(objs[11] as ExportUI);
        m_Obj_Empty = objs[12] as GameObject;
        m_Txt_Progress = objs[13] as TMPro.TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[14] as ExportUI);
        m_Obj_Down = objs[15] as GameObject;
        m_Txt_StarNum = objs[16] as TMPro.TextMeshProUGUI;
        m_Img_Progress = objs[17] as Image;
        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(objs[19] as ExportUI);
        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(objs[20] as ExportUI);
        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(objs[21] as ExportUI);
        m_Btn_Store = objs[22] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[23] as ExportUI);
    }
    
    /// <summary>
    /// Each composite widget clears its own bindings before its reference is dropped, so this
    /// expects InitGeneralObjects to have run first.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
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
        m_URollv_LeftScrollView = null;
        m_Com_SubmitResource.ClearGeneralObjects();
        m_Com_SubmitResource = null;
        m_Obj_Empty = null;
        m_Txt_Progress = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Obj_Down = null;
        m_Txt_StarNum = null;
        m_Img_Progress = null;
        m_Com_Item1.ClearGeneralObjects();
        m_Com_Item1 = null;
        m_Com_Item2.ClearGeneralObjects();
        m_Com_Item2 = null;
        m_Com_Item3.ClearGeneralObjects();
        m_Com_Item3 = null;
        m_Com_Item4.ClearGeneralObjects();
        m_Com_Item4 = null;
        m_Btn_Store = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    #endregion

    /// <summary>
    /// Registers with UIPanel on the bottom layer with PopUp and RollOver repel types, plus a
    /// custom repel group id.
    /// </summary>
    public BountyOfferedPanel() : base(EUILayer.Bottom, EUIRepelType.PopUp, EUIRepelType.RollOver)
    {
        this.customRepelGroupId = 511;
    }

    /// <summary>
    /// Stores the already-fetched data and raises isOpen before the base Open, so OnShow renders it
    /// directly instead of requesting it again.
    /// </summary>
    public void Open(Proto_SC_Trust info)
    {
        m_Info = info;
        isOpen = true;
        Open();
    }

    /// <summary>
    /// Order matters here. The slot array and row pool must exist before OnEvent renders m_Info,
    /// and isOpen is cleared only after Com_Mulit.Init, so a uid callback during setup sends no
    /// fetch.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "悬 赏";
        m_Btn_Close.onClick.AddListener(Close);
        m_EventHandle = Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent);
        m_Btn_Store.onClick.AddListener(OnClickStoreCallback);
        m_submitResources = new List<Com_SubmitResource>();
        m_AwardsBtn = new Com_Item[4] { m_Com_Item1, m_Com_Item2, m_Com_Item3, m_Com_Item4 };
        m_Com_Mulit.Init(OnChangeUid, "", true);
        // Renders the Open data through the same path used for server replies.
        OnEvent(OtherFunctionType.BountyOffered, m_Info);
        isOpen = false;
    }

    /// <summary>
    /// Callback from Com_Mulit: stores the uid and points the currency display at it. Outside the
    /// opening phase it also requests that uid's data, whose answer comes back through OnEvent.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        if (!isOpen)
        {
            OnPanelRefersh();
        }
    }

    
    /// <summary>
    /// Removes the event listener with the stored handle and clears each pooled row's bindings. The
    /// pool is set to null, so OnShow must create a new one before the next render.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<BountyOfferedManager>.Instance.OnEvent.Remove(m_EventHandle);
        if (m_submitResources != null)
        {
            foreach (var studyAssistProjectInformation in m_submitResources)
            {
                studyAssistProjectInformation.ClearGeneralObjects();
            }
            m_submitResources.Clear();
            m_submitResources = null;
        }
        isOpen = false;
    }

    /// <summary>
    /// Acts only on BountyOffered events carrying a non-null Proto_SC_Trust. One Type string
    /// refreshes both sides; another hides the list and bottom area and shows the empty
    /// placeholder; any other Type is ignored.
    /// </summary>
    private void OnEvent(OtherFunctionType type, object _obj)
    {
        switch (type)
        {
            case OtherFunctionType.BountyOffered:
                Proto_SC_Trust rInfo = (Proto_SC_Trust)_obj;
                if (rInfo != null)
                {
                    switch (rInfo.Type)
                    {
                        case "显示信息":
                            OnInfoRefresh(rInfo);
                            break;
                        case "功能未开启":
                            m_URollv_LeftScrollView.gameObject.SetActive(false);
                            m_Obj_Down.SetActive(false);
                            m_Obj_Empty.SetActive(true);
                            break;
                    }
                }
                break;
        }
    }
    
    /// <summary>
    /// Asks for current info for m_Uid; the result returns asynchronously through OnEvent.
    /// </summary>
    private void OnPanelRefersh()
    {
        Proto_CS_Trust info = new Proto_CS_Trust();
        info.Type = "获取信息";
        info.KUid = m_Uid;
        Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(info);
    }
    
    /// <summary>
    /// Only Maxcnt is copied into m_Info, because RewardRefresh reads the star count from there
    /// rather than from rInfo.
    /// </summary>
    private void OnInfoRefresh(Proto_SC_Trust rInfo)
    {
        m_tasksList = rInfo.Tasks;
        m_Info.Maxcnt = rInfo.Maxcnt;
        LeftTasksListRefresh();
        RightInfoRefresh(rInfo);
    }
    
     /// <summary>
     /// Hides every pooled row first, so rows left over from a longer previous list stay hidden,
     /// then fills one row per task. Example: with a pool of 5 and 3 tasks, rows 0–2 are reused and
     /// rows 3–4 stay hidden. With no tasks, the empty placeholder replaces the list and bottom
     /// area.
     /// </summary>
     private void LeftTasksListRefresh()
     {
         foreach (var com in m_submitResources)
         {
             com.collector.gameObject.SetActive(false);
         }
         if (m_tasksList.Count > 0)
         {
             m_URollv_LeftScrollView.gameObject.SetActive(true);
             m_Obj_Down.SetActive(true);
             m_Obj_Empty.SetActive(false);
             for (int i = 0; i < m_tasksList.Count; i++)
             {
                 var item = m_tasksList[i];
                 Com_SubmitResource submitResource;
                 if (m_submitResources.Count > i)
                 {
                     submitResource = m_submitResources[i];
                 }
                 else
                 {
                     submitResource = new Com_SubmitResource();
                     // The clone is parented to the scroll view content so it joins the list
                     // layout.
                     var ngo = UnityEngine.Object.Instantiate(m_Com_SubmitResource.collector, m_URollv_LeftScrollView.content);
                     submitResource.InitGeneralObjects(ngo);
                     m_submitResources.Add(submitResource);
                 }
                 submitResource.collector.gameObject.SetActive(true);
                 // Rows are numbered from 1 for display (i + 1), while the pool index stays
                 // 0-based.
                 submitResource.SetData(item, i + 1,m_Uid);
                 // Set on every refresh. The row passes an int that OnClickAddStarCallBack sends
                 // as RefreshTaskIdx.
                 submitResource.SetAddCallBack(OnClickAddStarCallBack);
             }
         }
         else
         {
             m_URollv_LeftScrollView.gameObject.SetActive(false);
             m_Obj_Down.SetActive(false);
             m_Obj_Empty.SetActive(true);
         }
     }
     /// <summary>
     /// Counts tasks whose Finished equals 1. For example, 2 of 5 finished gives "2/5" with the 2
     /// colored.
     /// </summary>
     private void RightInfoRefresh(Proto_SC_Trust rInfo)
     {
         int num = 0;
         for (int i = 0; i < m_tasksList.Count; i++)
         {
             if (m_tasksList[i].Finished == 1)
             {
                 num++;
             }
         }
         m_Txt_Progress.text = string.Format("<color=#FF7E56>{0}</color>/{1}",num, m_tasksList.Count);
         m_Txt_StarNum.text = string.Format("{0}",rInfo.Maxcnt);
         // Fill is Maxcnt divided by a fixed 30, so 15 stars fills half the bar. Unity clamps
         // fillAmount to 0–1, so counts above 30 show a full bar.
         m_Img_Progress.fillAmount = rInfo.Maxcnt / 30.0f;
         m_rewardsList = rInfo.Rewards;
         RewardRefresh();
     }
     
     /// <summary>
     /// Slots map to rewards by position. A slot with no entry, or whose entry has no items, is set
     /// empty. Only the first item of a reward is shown. Listeners are removed before new ones are
     /// added so repeated refreshes do not stack handlers.
     /// </summary>
     private void RewardRefresh()
     {
         for (int i = 0; i < m_AwardsBtn.Length; i++)
         {
             var item = m_AwardsBtn[i];
             if (i < m_rewardsList.Count && m_rewardsList[i].Items.Count > 0)
             {
                 // Claimable once the star count reaches Starneed; for example, Maxcnt 12 with
                 // Starneed 10 is claimable.
                 var isCanGetAward = m_Info.Maxcnt >= m_rewardsList[i].Starneed;//是否可以领取奖励
                 var isHaveGetAward = m_rewardsList[i].Got;//是否已经领取奖励
                 var awardData = m_rewardsList[i].Items[0];
                 item.m_Button.onClick.RemoveAllListeners();
                 // Tp 1 is shown as an item and Tp 3 as currency. Any other Tp gets no new content
                 // or click handler, but the overlays below are still updated.
                 if (awardData.Tp == 1)
                 {
                     item.SetData(awardData.Item);
                     if (isCanGetAward && !isHaveGetAward)
                     {
                         // Copied to a local so each lambda captures its own slot's index; reward
                         // indices sent to the server start at 1.
                         var awardIndex = i+1;
                         item.m_Button.onClick.AddListener(()=>
                         {
                             OnClickGetAward(awardIndex);
                         });
                     }
                     else
                     {
                         // When a reward is not yet reachable or is already claimed, clicking
                         // shows the item's detail template instead of claiming.
                         item.m_Button.onClick.AddListener(()=>
                         {
                             Manager<ItemManager>.Instance.ShowItemTemplate(awardData.Item.Id, new Vector2(50f,0), new Vector2(0.5f,0.5f), new Vector2(0.5f,0.5f), new Vector2(0.5f,0.5f));
                         });
                     }
                 }
                 else if (awardData.Tp == 3)
                 {
                     item.SetCurrencyData((PROTO_CURRENCY)awardData.Id, awardData.Count);
                     if (isCanGetAward && !isHaveGetAward)
                     {
                         var awardIndex = i+1;
                         item.m_Button.onClick.AddListener(()=>
                         {
                             OnClickGetAward(awardIndex);
                         });
                     }
                     else
                     {
                         // The non-claim click for currency shows money tips anchored to this
                         // slot's transform.
                         item.m_Button.onClick.AddListener(()=>
                         {
                             Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)awardData.Id, item.collector.transform.rectTransform(), -80, 50, Vector2.one);
                         });
                     }
                 }

                 // m_Obj_Use stays visible while the star requirement is unmet, and the selected
                 // state marks rewards that have been claimed.
                 item.m_Obj_Use.SetActive(!isCanGetAward);
                 item.SetSelected(isHaveGetAward);
             }
             else
             {
                 item.SetEmpty(false);
             }
         }
     }

     
     /// <summary>
     /// Requests a star refresh for the task index reported by a row; the updated list arrives
     /// through OnEvent.
     /// </summary>
     private void OnClickAddStarCallBack(int rId)
     {
         var info = new Proto_CS_Trust();
         info.Type = "任务刷星";
         info.RefreshTaskIdx = rId;
         info.KUid = m_Uid;
         Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(info);
     }

     /// <summary>
     /// Claims the reward at the 1-based index computed in RewardRefresh.
     /// </summary>
     private void OnClickGetAward(int page)
     {
         var info = new Proto_CS_Trust();
         info.Type = "领取奖励";
         info.RewardIdx = page;
         info.KUid = m_Uid;
         Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(info);
     }

     /// <summary>
     /// Opens shop 9 for PlayerDataHolder.SelectPlayerUid rather than m_Uid, then closes this
     /// panel.
     /// </summary>
     private void OnClickStoreCallback()
     {
         Manager<ShopManager>.Instance.OpenShop(PlayerDataHolder.SelectPlayerUid, 9);
         Close();
     }
     
}
