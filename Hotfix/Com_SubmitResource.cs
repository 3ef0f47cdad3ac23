/*
 * Fills one bounty task entry and turns its buttons into requests to BountyOfferedManager.
 * InitGeneralObjects binds widgets by collector index and then runs OnInit, which builds the star
 * array and hooks the add, link and sweep handlers, so SetData must come after it. SetData stores
 * the task index and uid that later requests reuse, rewires the submit button for the task type,
 * shows stars and rewards, and swaps the buttons for a completed badge when the task is finished.
 * Pet and item submissions go through selector panels whose callbacks send the request. Sweeping
 * goes through MessageBoxBountyPanel first.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Moli;
using DG.Tweening;
using System.Collections.Generic;
using cfg.Trust;
using System;
using cfg;
using tip;
using cfg.Npc;
using MoliMMO;
using cfg.Map;
using cfg.Robot;
using TMPro.SpriteAssetUtilities;

public class Com_SubmitResource : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/bountyofferedpanel/com_submitresource.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Name;
    public TMP_MessageText m_Txt_Describe;
    public GameObject m_Obj_Stat;
    public Image m_Img_Star1;
    public Image m_Img_Star2;
    public Image m_Img_Star3;
    public Image m_Img_Star4;
    public Image m_Img_Star5;
    public CustomButton m_Btn_Add;
    public Com_Money1 m_Com_Exp;
    public Com_Money1 m_Com_Fame;
    public Com_Money1 m_Com_Crystal;
    public Com_Money1 m_Com_Gold;
    public Image m_Img_Completed;
    public CustomButton m_Btn_Submit;
    public CustomButton m_Btn_Raids;

    /// <summary>
    /// Star objects in display order, built in OnInit. SetData toggles them by index.
    /// </summary>
    private GameObject[] m_Stars;
    private TMP_MessageText m_describe;
    /// <summary>
    /// Set by SetAddCallBack and called with m_Id when the add button is pressed.
    /// </summary>
    private Action<int> m_AddAction;
    /// <summary>
    /// Task index from SetData, sent as RefreshTaskIdx in every request.
    /// </summary>
    private int m_Id;
    /// <summary>
    /// Uid from SetData, sent as KUid and used for the bag lookup in the item filter.
    /// </summary>
    private string m_uid;

    private void OnInit()
    {
        m_Stars = new GameObject[5];
        m_Stars[0] = m_Img_Star1.gameObject;
        m_Stars[1] = m_Img_Star2.gameObject;
        m_Stars[2] = m_Img_Star3.gameObject;
        m_Stars[3] = m_Img_Star4.gameObject;
        m_Stars[4] = m_Img_Star5.gameObject;
        m_Btn_Add.onClick.AddListener(() =>
        {
            // m_Id is read at click time, so the index from the latest SetData is the one passed.
            m_AddAction?.Invoke(m_Id);
        });
        m_describe = m_Txt_Describe.GetComponent<TMP_MessageText>();
        //监听点击超链接事件
        m_describe.onLinkClicked.Add(OnLinkClicked);
        m_Btn_Raids.onClick.AddListener(OnClikRaidsCallback);
    }
    /// <summary>
    /// Tip text shown for any link click in the description. SetData replaces it for each task
    /// type.
    /// </summary>
    private string m_linkClickStr;

    private void OnClear()
    {
        m_Stars = null;
        m_describe = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_Name = objs[0] as TextMeshProUGUI;
        m_Txt_Describe = objs[1] as TMP_MessageText;
        m_Obj_Stat = objs[2] as GameObject;
        m_Img_Star1 = objs[3] as Image;
        m_Img_Star2 = objs[4] as Image;
        m_Img_Star3 = objs[5] as Image;
        m_Img_Star4 = objs[6] as Image;
        m_Img_Star5 = objs[7] as Image;
        m_Btn_Add = objs[8] as CustomButton;
        m_Com_Exp = new Com_Money1();
        m_Com_Exp.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_Fame = new Com_Money1();
        m_Com_Fame.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_Crystal = new Com_Money1();
        m_Com_Crystal.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_Gold = new Com_Money1();
        m_Com_Gold.InitGeneralObjects(objs[12] as ExportUI);
        m_Img_Completed = objs[13] as Image;
        m_Btn_Submit = objs[14] as CustomButton;
        m_Btn_Raids = objs[15] as CustomButton;
        // Runs last because OnInit dereferences the star images and buttons bound above.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Name = null;
        m_Txt_Describe = null;
        m_Obj_Stat = null;
        m_Img_Star1 = null;
        m_Img_Star2 = null;
        m_Img_Star3 = null;
        m_Img_Star4 = null;
        m_Img_Star5 = null;
        m_Btn_Add = null;
        m_Com_Exp.ClearGeneralObjects();
        m_Com_Exp = null;
        m_Com_Fame.ClearGeneralObjects();
        m_Com_Fame = null;
        m_Com_Crystal.ClearGeneralObjects();
        m_Com_Crystal = null;
        m_Com_Gold.ClearGeneralObjects();
        m_Com_Gold = null;
        m_Img_Completed = null;
        m_Btn_Submit = null;
        m_Btn_Raids = null;
    }

    private void OnLinkClicked(TMP_LinkInfo linkInfo)
    {
        // The clicked link itself is ignored, so NPC and ITEM links both show the same tip.
        Manager<NotifyManager>.Instance.Tip(m_linkClickStr, false);
    }

    public void SetData(Proto_TrustTask templateData, int rIndex, string rKuid)
    {
        m_Id = rIndex;
        m_uid = rKuid;
        // The component is reused across tasks, so the previous task's submit handler is removed
        // before this type adds its own. A type outside the switch leaves the button with no
        // handler and keeps the texts from the last task.
        m_Btn_Submit.onClick.RemoveAllListeners();
        switch ((Proto_TrustTask.Types.EType)templateData.Type)
        {
            case Proto_TrustTask.Types.EType.ERobot:
                // Two chained lookups: the task's Npcidx picks the task NPC config, and that
                // config's own Npcidx picks the map NPC that supplies the name, floor and
                // coordinates.
                TrustTaskNpcConfig trustTaskNpcConfig = Manager<ConfigManager>.Instance.GetTbTrustTaskNpcConfig().DataMap[templateData.Npcidx];
                LuaNpcConfig npcCfg = Manager<ConfigManager>.Instance.GetTbLuaNpcConfig().DataMap[trustTaskNpcConfig.Npcidx];
                m_Txt_Name.text = "讨伐任务";
                // The NPC name and coordinates sit inside an NPC link after the task text, so name
                // A at 12,30 renders as A(12,30).
                m_Txt_Describe.text = string.Format("{0}<link=\"NPC\"><color=#32CD32>{1}({2},{3})</color></link>", trustTaskNpcConfig.Desc,
                    npcCfg.Name, npcCfg.X, npcCfg.Y);
                m_linkClickStr = trustTaskNpcConfig.TipMsg;
                m_Btn_Submit.Title.text = "前 往";
                m_Btn_Submit.onClick.AddListener(() =>
                {
                    // 寻路到对应位置
                    MapPoint src = new MapPoint((ushort)npcCfg.Floor, (ushort)npcCfg.X, (ushort)npcCfg.Y);
                    // The result of MoveTo goes to both the auto-path panel and the map
                    // navigation. The bounty panel is then closed if it is open.
                    int nFindPath = Manager<PlayerManager>.Instance.playerEntity.MoveTo(src);
                    Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(nFindPath);
                    Manager<PlayerManager>.Instance.ShowMapNavgate(nFindPath);

                    BountyOfferedPanel offeredPanel = UIManager.GetUIPanel<BountyOfferedPanel>();
                    if (offeredPanel.eUIState == EUIState.Open)
                        offeredPanel.Close();
                });
                break;
            case Proto_TrustTask.Types.EType.EPet:
                cfg.Trust.TrustRandPetConfig petdata = Manager<ConfigManager>.Instance.GetTbTrustRandPetConfig().DataMap[templateData.Petidx];
                m_Txt_Name.text = "征缴宠物";
                // TipMsg serves as both the description and the link tip. A null TipMsg shows an
                // empty description.
                m_Txt_Describe.text = petdata.TipMsg ?? "";
                m_linkClickStr = petdata.TipMsg;
                m_Btn_Submit.Title.text = "提 交";
                m_Btn_Submit.onClick.AddListener(() =>
                {
                    PetSelectStruct petSelectStruct = new PetSelectStruct();
                    petSelectStruct.uid = PlayerDataHolder.SelectPlayerUid;
                    // The selector reports the chosen pet index to OnSelectPetCallback, which
                    // sends the submission.
                    petSelectStruct.callback = OnSelectPetCallback;
                    petSelectStruct.type = EPetSelectType.NORMAL;
                    PetSelectPanel pet = UIManager.GetUIPanel<PetSelectPanel>();
                    pet.Open(petSelectStruct);
                });
                break;
            case Proto_TrustTask.Types.EType.EItem:
                TrustRandItemConfig itemdata = Manager<ConfigManager>.Instance.GetTbTrustRandItemConfig().DataMap[templateData.Itemidx];
                m_Txt_Name.text = "征缴道具";
                // Only the first CommitItem entry is checked. A count above 1, such as 20, picks
                // the group wording, and a count of 1 picks the single-piece wording.
                if (itemdata.CommitItem[0].Count > 1)
                {
                    m_Txt_Describe.text = "请于今日上交一组<link=\"ITEM\"><color=#32CD32>" + itemdata.CommitName +
                        "</color></link>";
                }
                else
                {
                    m_Txt_Describe.text = "请于今日上交一件<link=\"ITEM\"><color=#32CD32>" + itemdata.CommitName +
                        "</color></link>";
                }
                m_linkClickStr = itemdata.TipMsg;
                m_Btn_Submit.Title.text = "提 交";
                m_Btn_Submit.onClick.AddListener(() =>
                {
                    ItemSelectPanel itemSelect = UIManager.GetUIPanel<ItemSelectPanel>();
                    // A second click while the selector is already open does nothing.
                    if (itemSelect.eUIState == EUIState.Open)
                        return;
                    // The first callback sends the submission with the chosen bag slot as the only
                    // BagIndexs entry. The second callback is a per-slot filter.
                    itemSelect.Open(PlayerDataHolder.SelectPlayerUid, "提 交", (int selectindex) =>
                        {
                            Proto_CS_Trust trustInfo = new Proto_CS_Trust();
                            trustInfo.Type = "提交任务";
                            trustInfo.RefreshTaskIdx = m_Id;
                            trustInfo.BagIndexs.AddRange(new List<int>
                            {
                                selectindex,
                            });
                            trustInfo.KUid = m_uid;
                            Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(trustInfo);
                        }, (int index) =>
                        {
                            // Looks up the slot in m_uid's items. A slot qualifies only when it
                            // holds an item whose Id equals the first CommitItem's Id; empty
                            // slots, where data.data is null, are rejected.
                            ItemData data = PlayerDataHolder.GetItemDatasFromUid(m_uid)[index];
                            if (data.data != null)
                            {
                                if (data.data.Id == itemdata.CommitItem[0].Id)
                                {
                                    return true;
                                }
                                return false;
                            }
                            return false;
                        }, new Vector2(0, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
                });
                break;
            default:
                break;
        }

        // Stars up to Star are shown. With Star 3, indices 0 to 2 are on and 3 and 4 are off; Star
        // 0 hides all five, and any value above 5 shows all five.
        for (var i = 0; i < m_Stars.Length; i++)
        {
            if (i > templateData.Star - 1)
            {
                m_Stars[i].SetActive(false);
            }
            else
            {
                m_Stars[i].SetActive(true);
            }
        }


        // Each currency award is routed to its widget, and awards of other kinds or ids are
        // skipped. A widget with no matching award keeps what it showed before. Because data is
        // declared inside the loop body, each click lambda captures its own award.
        for (int i = 0; i < templateData.Awards.Count; i++)
        {
            Proto_AwardData data = templateData.Awards[i];
            if (data.Tp == (int)Proto_AwardData.Types.Type.Currency && data.Id == (int)PROTO_CURRENCY.PROTO_CURRENCY_GOLD)
            {
                m_Com_Gold.SetData((PROTO_CURRENCY)data.Id, data.Count);
                m_Com_Gold.SetOnClickCallback((obj, index) =>
                {
                    Manager<NotifyManager>.Instance.Tip(string.Format("完成本任务可获得魔币{0}", data.Count), false);
                });
            }

            // Trust score also uses the gold widget, so if both awards are present, the later one
            // in Awards is what remains.
            if (data.Tp == (int)Proto_AwardData.Types.Type.Currency && data.Id == (int)PROTO_CURRENCY.PROTO_CURRENCY_TRUST_SCORE)
            {
                m_Com_Gold.SetData((PROTO_CURRENCY)data.Id, data.Count);
                m_Com_Gold.SetOnClickCallback((obj, index) =>
                {
                    Manager<NotifyManager>.Instance.Tip(string.Format("完成本任务可获得悬赏币{0}", data.Count), false);
                });
            }

            if (data.Tp == (int)Proto_AwardData.Types.Type.Currency &&
                data.Id == (int)PROTO_CURRENCY.PROTO_CURRENCY_REXP)
            {
                // The count is in hundredths of a percent, so 250 becomes 2.5%. The same string is
                // reused in the click tip.
                string per = string.Format("{0}%", data.Count / 100f);
                m_Com_Exp.SetData((PROTO_CURRENCY)data.Id, per);
                m_Com_Exp.SetOnClickCallback((obj, index) =>
                {
                    Manager<NotifyManager>.Instance.Tip("完成本任务可获得当前人物经验的" + per, false);
                });
            }

            if (data.Tp == (int)Proto_AwardData.Types.Type.Currency &&
                data.Id == (int)PROTO_CURRENCY.PROTO_CURRENCY_FAME)
            {
                // Fame and crystal exp share one spot. Each shows itself and hides the other, so
                // the later of the two in Awards decides which is visible.
                m_Com_Crystal.collector.gameObject.SetActive(false);
                m_Com_Fame.collector.gameObject.SetActive(true);
                m_Com_Fame.SetData((PROTO_CURRENCY)data.Id, data.Count);
                m_Com_Fame.SetOnClickCallback((obj, index) =>
                {
                    Manager<NotifyManager>.Instance.Tip(string.Format("完成本任务可获得声望{0}", data.Count), false);
                });
            }

            if (data.Tp == (int)Proto_AwardData.Types.Type.Currency &&
                data.Id == (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_EXP)
            {
                m_Com_Crystal.collector.gameObject.SetActive(true);
                m_Com_Fame.collector.gameObject.SetActive(false);
                m_Com_Crystal.SetData((PROTO_CURRENCY)data.Id, data.Count);
                m_Com_Crystal.SetOnClickCallback((obj, index) =>
                {
                    Manager<NotifyManager>.Instance.Tip(string.Format("完成本任务可获得水晶经验{0}", data.Count), false);
                });
            }
        }

        // Zero means unfinished, so the submit, add and sweep buttons are shown. Any other value
        // hides them and shows the completed badge.
        if (templateData.Finished == 0)
        {
            m_Btn_Submit.enabled = true;
            m_Btn_Submit.gameObject.SetActive(true);
            m_Btn_Add.gameObject.SetActive(true);
            m_Img_Completed.gameObject.SetActive(false);
            m_Btn_Raids.gameObject.SetActive(true);
        }
        else
        {
            m_Btn_Add.gameObject.SetActive(false);
            m_Btn_Submit.gameObject.SetActive(false);
            m_Img_Completed.gameObject.SetActive(true);
            m_Btn_Raids.gameObject.SetActive(false);
        }
    }

    //提交
    private void OnClickSubmit()
    {
        // Unlike the submission requests, this one carries only the task index and uid, with no
        // bag or pet index.
        Proto_CS_Trust trustInfo = new Proto_CS_Trust();
        trustInfo.Type = "任务奖励";
        trustInfo.RefreshTaskIdx = m_Id;
        trustInfo.KUid = m_uid;
        Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(trustInfo);
    }

    /// <summary>
    /// 增加任务回调
    /// </summary>
    public void SetAddCallBack(Action<int> rAction)
    {
        // Replaces any earlier callback. The add button reads this field at click time, so it may
        // be set before or after SetData.
        m_AddAction = rAction;
    }

    //选择宠物回调
    private void OnSelectPetCallback(int rIndex)
    {
        // rIndex is the pet index chosen in PetSelectPanel. It is sent as PetIdx together with the
        // stored task index and uid.
        Proto_CS_Trust trustInfo = new Proto_CS_Trust();
        trustInfo.Type = "提交任务";
        trustInfo.RefreshTaskIdx = m_Id;
        trustInfo.PetIdx = rIndex;
        trustInfo.KUid = m_uid;
        Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(trustInfo);
    }

    private void OnClikRaidsCallback()
    {
        // No request is sent here. MessageBoxBountyPanel shows the cost for m_uid and calls
        // RaidsCallback only when the player confirms.
        UIManager.GetUIPanel<MessageBoxBountyPanel>().Open(m_uid, RaidsCallback);
    }

    //扫荡
    private void RaidsCallback()
    {
        // Sends the sweep request for the current task, using the stored index and uid.
        Proto_CS_Trust trustInfo = new Proto_CS_Trust();
        trustInfo.Type = "任务扫荡";
        trustInfo.RefreshTaskIdx = m_Id;
        trustInfo.KUid = m_uid;
        Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(trustInfo);
    }
}
